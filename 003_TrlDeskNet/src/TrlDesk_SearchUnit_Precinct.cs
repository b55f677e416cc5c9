/*
 * Builds a precinct search panel and turns its state into a SQL WHERE fragment in GetSql. Prepare
 * creates the text boxes and check boxes, each tied to a column of the shared precinct table.
 * Prepare must run before GetSql, because the controls are only assigned there. The fragment comes
 * from the base class control scan and then passes through GetSql_Common. A non-empty result marks
 * the table as used in the WHERE clause.
 */
#nullable enable


using ExtCore;

using TrlCore;

using ExtDeskNet;

namespace TrlDeskNet
{
   public class TrlDesk_SearchUnit_Precinct : TrlDesk_SearchUnit
   {
      public ExtDesk_CheckBox ctlEnabledForElectionAnalysis { get; set; }
      public ExtDesk_CheckBox ctlEnabledForPollWatching { get; set; }
      public ExtDesk_TextBox ctlPollCity { get; set; }
      public ExtDesk_TextBox ctlPollLocation { get; set; }
      public ExtDesk_TextBox ctlPollState { get; set; }
      public ExtDesk_TextBox ctlPollStreet { get; set; }
      public ExtDesk_TextBox ctlPollStreet2 { get; set; }
      public ExtDesk_TextBox ctlPollZipCode { get; set; }
      public ExtDesk_TextBox ctlPrecinctName { get; set; }
      /// <summary>
      /// Declared nullable but dereferenced with ! in GetSql and Prepare, so the constructor
      /// argument must not be null.
      /// </summary>
      public TrlCore_SqlTable_Precinct? sqlprecinct {get; set; }

      public TrlDesk_SearchUnit_Precinct(TrlCore_Context context, TrlCore_SqlTable_Precinct sqlprecinct)
         : base(context)
         {
         this.sqlprecinct = sqlprecinct;
         SearchPanelTypeId = 17617;
         SetWidth(700);
         }


      public override void Clear()
      {
         base.Clear();
      }
        public override ExtDesk_SearchUnit CreateNewInstance()
      {
         // The copy gets the same table object, so every instance sets UsedInSQLWhere on one
         // shared table.
         ExtDesk_SearchUnit search = new TrlDesk_SearchUnit_Precinct(context, sqlprecinct!);
         return search;
      }

      public override string GetSql()
      {
         string sqlwhere = "";

         sqlwhere = GetSql_ByControlScan();
         sqlwhere = GetSql_Common(sqlwhere);
         // An empty fragment means no criteria produced conditions, and the table flag is left as
         // it was.
         if (sqlwhere != "")
            sqlprecinct!.UsedInSQLWhere = true;

         return sqlwhere;
      }


      public override void Prepare()
      {
         ExtDesk_Layout layout = Prepare_Prolog("Precinct", ExtDesk_Icon.core2properties24);
         layout.OpenSection();

         layout.OpenColumn();
            ctlPrecinctName = layout.CreateSearchTextBox("Precinct Name", 120, sqlprecinct!.PrecinctName);
            ctlPollLocation = layout.CreateSearchTextBox("Poll Location", 120, sqlprecinct.PollLocation);
            ctlPollStreet = layout.CreateSearchTextBox("Poll Street", 120,sqlprecinct.PollStreet);
            ctlPollStreet2 = layout.CreateSearchTextBox("Poll Street 2",120,sqlprecinct.PollStreet2);
         layout.CloseColumn();
         //--------------------
         layout.OpenColumn();
            ctlPollCity = layout.CreateSearchTextBox("Poll City",120,sqlprecinct.PollCity);
            ctlPollState = layout.CreateSearchTextBox("Poll " + context.globalLabel.General_State.Label,120,sqlprecinct.PollState);
            ctlPollZipCode = layout.CreateSearchTextBox("Poll " + context.globalLabel.General_Zip.Label,120,sqlprecinct.PollZipCode);
            // The caption joins "Poll " with a global label of unknown length, so a long caption
            // is cut with an ellipsis rather than overflowing the fixed width.
            ctlPollZipCode.ctlLabel.AutoEllipsis = true;
         layout.CloseColumn();
         //-----------------
            layout.OpenColumn();
            layout.NewLine();
            ctlEnabledForElectionAnalysis = layout.CreateCheckBox("Enabled for election analysis", 200,sqlprecinct.ElectionAnalysisEnabled);
            ctlEnabledForPollWatching = layout.CreateCheckBox("Enabled for poll watching",200,sqlprecinct.PollWatchEnabled);
         layout.CloseColumn();

         layout.CloseSection();
         // Set after the section is closed, so a new panel starts with the election-analysis box
         // ticked whatever the layout gave it.
         ctlEnabledForElectionAnalysis.Checked = true;
         Prepare_Epilog();
      }

   }

}
