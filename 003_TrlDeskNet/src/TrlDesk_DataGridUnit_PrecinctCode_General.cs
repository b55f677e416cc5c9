/*
 * Builds a count grid with one row per value of a chosen voter field
 * (StrRowName/DescstringRowName). Each row holds one count cell per group tuple in
 * Array_Sqltable_VtrGrpVtrID_VtrGrGrID_GroupData, followed by a total cell. Before Prepare runs,
 * the caller must assign sqlvoter, FormGeneral, DescstringRowName and StrRowName. Prepare first
 * collects the row values from the loaded voter rows, or from the database's precinct list for
 * large precinct tables. It then calls Prepare_PrecinctCode_Group for each value; that method runs
 * the count queries, adds the grid row and records a counter in CounterList. Both phases report
 * through PanelContainer's progress form, and cancelling at any check makes Prepare return false.
 * Refresh walks a voter view and then hands every counter, plus the unknown and total counters, to
 * SetRowData.
 */
using ExtCore;
using ExtDeskNet;
using FecDisclosure;
using System;
using System.Collections.Generic;
using TrlCore;
using System.Windows.Forms;

namespace TrlDeskNet
  { //Core


    //-----------------------------------------
    //
    // Defines a unit of form which has a Grid which shows Group details
    //
    //-----------------------------------------


    public class TrlDesk_DataGridUnit_PrecinctCode_General : TrlDesk_DataGridUnit
      {
        /// <summary>
        /// Source table: its current strWhere is the base filter for every count, and its loaded
        /// rows supply the row values.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvoter;

        public ExtDesk_Panel_Form PanelContainer;

        /// <summary>
        /// Field whose values become the grid rows; it is also compared to each value in the count
        /// filters.
        /// </summary>
        public ExtCore_DescString DescstringRowName;

        public string StrRowName;

        public string StrRowSQLcolname;

        public TrlDesk_Counter_PrecinctElection CounterprecinctelectionTotal;

        /// <summary>
        /// Passed to SetRowData by Refresh, which reads its Datagridviewrow, so it and
        /// CounterprecinctelectionTotal must be assigned before Refresh runs.
        /// </summary>
        public TrlDesk_Counter_PrecinctElection CounterprecinctelectionUnknown;

        public TrlDesk_Compact_Report_Precinct_Group_Step2 FormGeneral;



        //
        // constructor for unit used in report part
        //
        public TrlDesk_DataGridUnit_PrecinctCode_General(TrlCore_Context context, ExtDesk_Panel_Form panelform) : base(context)
          {
            // Both lists are created here so Prepare and Prepare_PrecinctCode_Group can iterate
            // and add to them without null checks.
            Array_Sqltable_VtrGrpVtrID_VtrGrGrID_GroupData = new ExtCore_ArrayList(context);
            CounterList = new ExtCore_ArrayList(context);
            PanelContainer = panelform;
            ShowToolStrip = true;
            AllowExport = context.global.AllowExport;
            PrepareBase();

          } //TrlDesk_DataGridUnit_PrecinctCode_General


        /// <summary>
        /// Each element is a tuple read in Prepare_PrecinctCode_Group: Object1 is the string column
        /// placed in the EXISTS SELECT, Object2 the string passed to StringFromRelation, Object3
        /// the int group id, Object4 the string FROM alias, and Object5 the string name shown in
        /// progress text. Other types fail the casts.
        /// </summary>
        public ExtCore_ArrayList Array_Sqltable_VtrGrpVtrID_VtrGrGrID_GroupData { get; set; }



        //
        // clear
        //
        public void Clear()
          {
          } //Clear



        //-------

        public ExtCore_ArrayList CounterList { get; set; }

        #region Prepare

        public bool Prepare()
          {
            bool bfound = false;
            // For example, VoterTitlePlural "Voters" and StrRowName "Precinct" give the caption
            // "Voters - Precinct by Count".
            CaptionText = context.global.VoterTitlePlural + " - " + StrRowName + " by Count";

            CreateTextBoxColumn(0, StrRowName + " Code", StrRowName + " Code",180);

            ShowSummary = true;

            // now run thru the checks

            foreach (ExtCore_Tuple tuple in FormGeneral.ArrayCtlObjectandSqlTable)
              {
                // Each tuple's Object1 must be a checkbox, otherwise the cast throws.
                ExtDesk_CheckBox cb = (ExtDesk_CheckBox)tuple.Object1;

                if (!cb.Checked) continue;


              }

            // This is the column for the total count, which is the last cell each row receives in
            // Prepare_PrecinctCode_Group.
            CreateTextBoxColumn_Format(0, "Total " + context.global.VoterTitlePlural, "Total " + context.global.VoterTitlePlural,80, "N0");

            // Loads the row-name field before any GetData reads it; if the user cancels the load,
            // Prepare returns false before any progress form opens.
            sqlvoter.EnsureDataPresentOpen();

            sqlvoter.EnsureSelected(DescstringRowName);

            sqlvoter.EnsureDataPresentClose();

            if (sqlvoter.EnsureDataPresentCancelled) return false;



            PanelContainer.ProgressOpen(sqlvoter.dtable.Rows.Count);

            PanelContainer.ProgressForm.SetText("Building " + StrRowName + " List...");

          
                // look thru the SQL file
                List<string> list = new List<string>();


                // Precinct codes are read from the home address join rather than from
                // DescstringRowName.
                if (StrRowName == context.globalLabel.Address_PrecinctCode.Label)
                    {
                    // For example, 60000 rows takes this branch, so the list comes from the
                    // database without reading rows, applying the Include filter or stepping
                    // progress.
                    if (sqlvoter.dtable.Rows.Count > 50000)
                      {
                        //
                        // if it is too big, then just read in the entire table
                        //
                        list = sqlvoter.sqldatabase.PrecinctCodes;
                      }
                    else
                       for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++)
                          {
                            //
                             // Progress Form
                              //
                              if (PanelContainer.ProgressCancel)
                                    {
                                    PanelContainer.ProgressClose();
                                   return false;
                                    }




                              //
                               // read row from database
                             sqlvoter.GetData(i);

                            // Excluded rows contribute no value and skip ProgressStep as well.
                            if (!sqlvoter.RowIncluded)
                                     continue;



                           ExtCore_ListUtil.AddIfNeeded(context, list, sqlvoter.sqladdressHome.PrecinctCode.Text);

                            PanelContainer.ProgressStep();




                    }
                    }
                else
                      for (int i = 0; i < sqlvoter.dtable.Rows.Count; i++)
                         {
                    //
                    // Progress Form
                    //
                    if (PanelContainer.ProgressCancel)
                            {
                        PanelContainer.ProgressClose();
                      return false;
                            }




                     //
                       // read row from database
                        sqlvoter.GetData(i);

                   if (!sqlvoter.RowIncluded)
                           continue;



                        // For every other row name, the value comes straight from
                        // DescstringRowName.
                        ExtCore_ListUtil.AddIfNeeded(context, list, DescstringRowName.Text);


                    PanelContainer.ProgressStep();




                }




                      PanelContainer.ProgressClose();


                   // The progress form is reopened for the second phase, sized to the number of
                   // collected values.
                   PanelContainer.ProgressOpen(list.Count);
                    PanelContainer.ProgressForm.SetText("Processing " + StrRowName + " List...");


                for (int j = 0; j < list.Count; j++)
                    {
                    //
                    // Progress Form
                    //
                    if (PanelContainer.ProgressCancel)
                            {
                        PanelContainer.ProgressClose();
                      return false;
                            }

                   string strName = list[j];

                   // A true result means a cancel was seen inside the group loop, so the progress
                   // form is closed and Prepare reports failure.
                   bfound = Prepare_PrecinctCode_Group(strName);

                  if (bfound)
                        {
                        PanelContainer.ProgressClose();
                     return false;
                        }

                  PanelContainer.ProgressStep();


                    //
                    // Progress Form
                    //
                    if (PanelContainer.ProgressCancel)
                            {
                         PanelContainer.ProgressClose();
                      return false;
                            }


                    }   


                PanelContainer.ProgressForm.SetText("Closing " + StrRowName + " List...");


             PanelContainer.ProgressClose();

            // The grid becomes read-only only after every row has been added; the early returns
            // above leave it unchanged.
            ReadOnly = true;


            return true;

          } //Prepare

        #endregion








        //
        // prepare an individual entry
        //
        public bool Prepare_PrecinctCode_Group(string strName)
          {
            bool bfoundErr = false;

            ExtDesk_DataGridViewRow datagridviewrow = new ExtDesk_DataGridViewRow(context);

            // A value that is empty or only spaces is shown as "(Blank)", but the untrimmed
            // strName is still used in the count filters.
            if (strName.Trim() == "")
                 datagridviewrow.AddTextBoxCell("(Blank)");
            else
                 datagridviewrow.AddTextBoxCell(strName);



            // A fresh table is built for each row value, with outer joins to the user, address and
            // household tables so that filters copied from sqlvoter.strWhere can refer to their
            // columns.
            TrlCore_SqlTable_Voter sqlvoter_cnt = new TrlCore_SqlTable_Voter(context);
            
            sqlvoter_cnt.JoinOuter_User();
            
            sqlvoter_cnt.JoinOuter_DefaultDisplayAddress();
            sqlvoter_cnt.JoinOuter_HomeAddress();
            sqlvoter_cnt.JoinOuter_MailingAddress();
            sqlvoter_cnt.JoinOuter_RegistrationAddress();
            sqlvoter_cnt.JoinOuter_WorkAddress();

            sqlvoter_cnt.JoinOuter_Household();

            // Adds one count cell per tuple, in list order, after the name cell. Returning true
            // here means cancelled and leaves the row unadded.
            foreach (ExtCore_Tuple tuple in Array_Sqltable_VtrGrpVtrID_VtrGrGrID_GroupData)
              {
                //
                // provide a way to abort
                //
                if (PanelContainer.ProgressCancel) return true;

                // DoEvents lets the UI process clicks, so the cancel checks around it can see a
                // press on the progress form's cancel.
                ExtCore_Application.DoEvents(context);

                string strVtrGrpVtrID=(string)tuple.Object1;
                string strTable=(string)tuple.Object2;
                int iGrpID = (int)tuple.Object3;
                string strTableAlias = (string)tuple.Object4;
                string strNewNameEnum = (string)tuple.Object5;

                PanelContainer.ProgressForm.SetText("Processing " + StrRowName + " List..." + StrRowName + ":" + strName + " Cross Tab:" + strNewNameEnum);

                ExtCore_Application.DoEvents(context);


                //
                // provide a way to abort
                //
                if (PanelContainer.ProgressCancel) return true;


                // get string with text
                string strValue = ExtCore_SqlTable.StringFromRelation(context,strTable,"=",iGrpID);


                string strWhere1b = ExtCore_SqlTable.StringFromRelation(context, sqlvoter.ContactId, "=", strVtrGrpVtrID, false);

                string strWhereEx = ExtCore_SqlTable.StringFromRelationAnd(context, sqlvoter.strWhere, DescstringRowName, "=", strName);
                
                // For example, Object1 "X" and Object4 "T" give "(EXISTS (SELECT X FROM T WHERE
                // <contact match> AND <group match>))".
                string strWhereExists = "(EXISTS (SELECT " + strVtrGrpVtrID + " FROM " + strTableAlias + " WHERE " + strWhere1b + " AND " + strValue + " ))";


                // strWhere is reset to the base filter on every pass before WhereAnd, so EXISTS
                // clauses from earlier tuples do not pile up.
                sqlvoter_cnt.strWhere = strWhereEx;


                sqlvoter_cnt.WhereAnd(strWhereExists);


                int rc = sqlvoter_cnt.GetCount(null, sqlvoter_cnt.strWhere);


                ExtCore_Application.DoEvents(context);


              //
              // provide a way to abort
              //
              if (PanelContainer.ProgressCancel) return true;

                datagridviewrow.AddTextBoxCell(rc);




            }

          // The total counts on sqlvoter itself, using only the base filter and the row value,
          // with no group condition.
          string strWhere = ExtCore_SqlTable.StringFromRelationAnd(context, sqlvoter.strWhere, DescstringRowName, "=", strName);


           int add = sqlvoter.GetCount(null, strWhere);

            datagridviewrow.AddTextBoxCell(add);





              //
              // Add the row to the datagridview
              //
              base.datagridview.Rows.Add(datagridviewrow);






                //
              // Create counter object
              //
              TrlDesk_Counter_PrecinctElection counterprecinctelection = new TrlDesk_Counter_PrecinctElection(context);

              counterprecinctelection.PrecinctCode = strName;

              // The counter keeps a reference to its row so that SetRowData can reach the row
              // later from CounterList.
              counterprecinctelection.Datagridviewrow = datagridviewrow;

              CounterList.Add(counterprecinctelection);




              return bfoundErr; //Prepare_PrecinctCode_Group


              } //Prepare_PrecinctCode_Group

        #region Refresh

        //
        // refresh
        //
        public void Refresh(TrlCore_SqlTable_Voter sqlvoter) 
          {
            Clear();

            // An empty source table leaves the grid untouched.
            if (sqlvoter.dtable.Rows.Count == 0)
              return;

            //
            // get needed data into memory
            //
            sqlvoter.EnsureDataPresentOpen();

            // Refresh_Detail reads birth dates, and those fields must be loaded before the row
            // loop; if the load is cancelled, no rows are visited.
            sqlvoter.EnsureSelected(sqlvoter.BirthDate);
            sqlvoter.EnsureSelected(sqlvoter.Sex);

            sqlvoter.EnsureDataPresentClose();

            if (sqlvoter.EnsureDataPresentCancelled)
              return;





            // Rows are visited through the dataview, so its filtering and order apply rather than
            // the raw table's.
            for (int i = 0; i < sqlvoter.dataview.Count; i++)
              {
                sqlvoter.GetDataThruView(i);

                Refresh_Detail(sqlvoter);
             } //for i 


            //
            // Start calculating the columns
            //
            for (int i = 0; i < CounterList.Count; i++)
              {
                TrlDesk_Counter_PrecinctElection precinctelection_this = (TrlDesk_Counter_PrecinctElection)CounterList[i]; 

                SetRowData(precinctelection_this);

              } //for i

            // now do the nothing, total row
            SetRowData(CounterprecinctelectionUnknown);
            SetRowData(CounterprecinctelectionTotal);


          } //Refresh


        #endregion



        //
        // refresh detail
        //
        public void Refresh_Detail(TrlCore_SqlTable_Voter sqlvoter)
          {
            TrlDesk_Counter_PrecinctElection precinctelection_this;

            int age = 0;

            bool boolSkip = false;

            // Rows with no birth date, or with an age outside 0 to 120, are left out. For example,
            // a computed age of 130 is skipped.
            if (sqlvoter.BirthDate.NullValue)
                boolSkip=true;
            else
              {
                age = sqlvoter.GetAge();

                if (age<0 || age > 120)
                    boolSkip=true;
              }


            if (boolSkip)
                return;

            //
            // Start calculating the columns
            //
            for (int i = 0; i < CounterList.Count; i++)
              {
                precinctelection_this = (TrlDesk_Counter_PrecinctElection)CounterList[i]; 


                //
                // Age
                //
                if (age < precinctelection_this.AgeBase || age > precinctelection_this.AgeLimit)
                    continue;

                } //for i





          } //Refresh_Detail


        #region Set Row Data

        //
        // set the row data
        //
        public void SetRowData(TrlDesk_Counter_PrecinctElection counterprecinctelection)
          {
            // Each counter carries its own grid row, so the row is found without searching the
            // grid.
            ExtDesk_DataGridViewRow datagridviewrow = counterprecinctelection.Datagridviewrow;
            } //SetRowData


        #endregion






        } //Unit






      } //namespace
