using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;


namespace TrlDeskNet
{
    /// <summary>
    /// A C# class for a window that displays the TrlCore_SqlTable_Lobbyist database table in a Windows form.
    /// </summary>
    public class TrlDesk_List_Lobbyist : TrlDesk_Panel_List
    {
        /**************************************************************************/
        // Private properties

        private TrlCore_SqlTable_Lobbyist sqllobbyist { get; set; }



        /**************************************************************************/
        // Constructors

        public TrlDesk_List_Lobbyist(TrlCore_Context context, ExtDesk_Form formCreator) 
            : base(context, formCreator)
        {

            // Set key variables

            this.EnableMenuFile = true;

            // The New button is hidden; ActionOpenNew does nothing in this window.
            this.ShowNewButton = false;

            // Export follows the user's global permission.
            this.AllowExport = context.global.AllowExport;  // This window can export



            // Create linkages with the new table plan class and its related SQL select statement

            sqllobbyist = new TrlCore_SqlTable_Lobbyist(context);

            // The voter join must happen before the link flag is set on sqlvoter, which exists
            // only after the join.
            sqllobbyist.Join_Voter();

            this.sqltable = sqllobbyist;

            // This makes the voter columns clickable links.
            sqllobbyist.sqlvoter.LinksEnabled = true;



            // Complete initializations using base class

            this.TreeNodeImage = ExtDesk_Icon.pricelist16;

            this.LaunchTitle = "Lobbyist List";
            this.LaunchProgressMessage = "Preparing lobbyist list...";
        }


        /// <summary>
        /// This constructor takes no creator form and does not set EnableMenuFile. Launch uses the
        /// other constructor.
        /// </summary>
        public TrlDesk_List_Lobbyist(TrlCore_Context context) 
            : base(context)
        {

            // Set key variables

            this.ShowNewButton = false;

            this.AllowExport = context.global.AllowExport;  // This window can export



            // Create linkages with the new table plan class and its related SQL select statement

            sqllobbyist = new TrlCore_SqlTable_Lobbyist(context);

            sqllobbyist.Join_Voter();

            this.sqltable = sqllobbyist;

            sqllobbyist.sqlvoter.LinksEnabled = true;



            // Complete initializations using base class

            this.TreeNodeImage = ExtDesk_Icon.pricelist16;

            this.LaunchTitle = "Lobbyist List";
            this.LaunchProgressMessage = "Preparing lobbyist list...";
        }
        
        
        /**************************************************************************/
        // Class methods

        /// <summary>
        /// Perform New button action
        /// </summary>
        public override void ActionOpenNew()
        {
        }
        

        /// <summary>
        /// Perform Refresh button action
        /// </summary>
        public override void ActionRefresh()
        {
            // This reloads the grid; run it after OnClick_Load to see the rebuilt table.
            StandardRefresh();
        }
        

        /// <summary>
        /// Launches the list window
        /// </summary>
        /// <param name="sender">Object requesting the launching of this form</param>
        public static void Launch(object sender, EventArgs eventargs)
        {
            // Declare and define variables

            TrlCore_Context context = (TrlCore_Context)sender.GetContext();     // establish the working context

            
            // Launch this form

            ExtDesk_Panel_List form = new TrlDesk_List_Lobbyist(context, (ExtDesk_Form) sender);
            
            // The sender must be an ExtDesk_Form for the cast in the constructor call.
            form.LaunchAsMDIForm();
        }


        /// <summary>
        /// Onclick event that loads the Lobbyist table
        /// </summary>
        public void OnClick_Load(object sender, EventArgs evArgs)
        {
            // Initializa variables

            DialogResult dialogresult;

            // This counts the inserted rows for the completion message.
            int sqlRows;



            // Make sure the user intends to reload the Lobbyist table

            dialogresult = ExtDesk_MessageBox.VerifyIntent(this, "This function will load the lobbyist table.  Do you wish to proceed?");

            // Any answer other than OK leaves before the table is emptied.
            if (dialogresult != DialogResult.OK) return;



            // Acquire all lobbyist records from the voter table

            TrlCore_SqlTable_Voter sqlvt = new TrlCore_SqlTable_Voter(context);

            // Only ContactId is selected, because it is the one value copied into the lobbyist
            // rows.
            sqlvt.SelectColumn(sqlvt.ContactId);                                     // Because all this program needs from the voter table
            
            // Only voters with LobbyistFlag true are loaded.
            sqlvt.AltWhere    (sqlvt.LobbyistFlag, "=", true);

            // The load runs outside the transaction opened below.
            sqlvt.SqlLoad     (null);

            
            // Load lobbyist records
            
            TrlCore_SqlTable_Lobbyist sqlll = new TrlCore_SqlTable_Lobbyist(context);

            // These two columns are selected on the lobbyist table object before the transaction
            // opens.
            sqlll.SelectColumn(sqlll.LobbyistId);
            sqlll.SelectColumn(sqlll.VoterId);

            ExtCore_SqlConn sqlconn = null;

            // The delete and every insert share one audit transaction, so the table is fully
            // rebuilt or the whole change is not committed.
            sqlll.BeginAuditTran(ref sqlconn, 0, 0, "Load Lobbyist table");
            // All existing lobbyist rows are removed first. Rebuilding without this would
            // duplicate every lobbyist.
            sqlll.SqlDeleteAll(sqlconn);

            // If no voters are flagged, the table ends up empty and the message reports 0 records.
            sqlRows = 0;

            for (int i = 0; i < sqlvt.dtable.Rows.Count; i++)
            {
                // GetData loads row i into the voter fields, including ContactId.
                sqlvt.GetData(i);

                // Each row is reset before filling, so only VoterId is set from the voter.
                sqlll.SqlInitialize();
                sqlll.VoterId.Data = sqlvt.ContactId.Data;

                sqlll.SqlInsert(sqlconn);
                
                sqlRows++;
            }


            // The commit happens only after every insert has run.
            sqlll.CommitAuditTran(ref sqlconn);
            
            
            // The count equals the number of flagged voters, for example 3 flagged voters give "3
            // lobbyist records created."
            ExtCore_Util.DisplayResult(context, this, "Operation complete - " + sqlRows.ToString() + " lobbyist records created.");


            // Refresh context

            context.global.GetLobbyist(true);
        }


        /// <summary>
        /// Prepares the controls for the window creation
        /// </summary>
        /// <param name="panel">The panel object being prepared</param>
        /// <param name="layout">The layout object used to arrange the controls in the panel</param>
        protected override void PrepareControls(ExtDesk_Panel panel, ExtDesk_Layout layout)
        {
            // This sets the window title.
            SetWindowTitle("Lobbyists");
        }


        /// <summary>
        /// Populates the Edit menu function
        /// </summary>
        /// <param name="menuedit">Pointer to the Edit menu object to populate</param>
        /// <param name="menueditinternalsi">Pointer to the Internal subitem menu object</param>
        public override void PrepareMenu_Edit(ExtDesk_ToolStripDropDownButton menuedit, ExtDesk_ToolStripMenuItem menueditinternalsi)
        {
        }


        /// <summary>
        /// Populates the File menu function
        /// </summary>
        /// <param name="menufile">Pointer to the File menu object to populate</param>
        /// <param name="menufileinternalsi">Pointer to the Internal subitem menu object</param>
        public override void PrepareMenu_File(ExtDesk_ToolStripDropDownButton menufile, ExtDesk_ToolStripMenuItem menufileinternalsi)
        {
            // Create window-specific functionality

            menufile.Add("Load Lobbyist table...", new EventHandler(this.OnClick_Load));
        }
        

        /// <summary>
        /// This function constructs the grid's column structure.
        /// </summary>
        public override void SetHeading()
        {
            // Event handlers are already set on column type creation (in panel inheritance tree), so just create column definitons

            DeleteAllColumns();


            // The Include column pairs with the Include field selected in SetSqlSelect.
            CreateIncludeColumn();

            CreateTextBoxColumn(sqllobbyist.LobbyistId, "ID", 40);

            // The ID heading uses the configured voter title, not fixed text.
            CreateLinkColumn(sqllobbyist.sqlvoter.ContactId, context.global.VoterTitle + " ID", 60);
            CreateLinkColumn(sqllobbyist.sqlvoter.LastName, "Last Name", 80);
            CreateLinkColumn(sqllobbyist.sqlvoter.FirstName, "First Name", 80);
            CreateLinkColumn(sqllobbyist.sqlvoter.MiddleName, "MI", 25);
        }
        
        
        /// <summary>
        /// Set SQL select statement columns that provide the data for this window's form
        /// </summary>
        public override void SetSqlSelect()
        {
            // Each grid column needs its field selected here. VoterId is also selected even though
            // no column shows it.
            sqllobbyist.SelectColumn(sqllobbyist.Include);
            sqllobbyist.SelectColumn(sqllobbyist.LobbyistId);

            sqllobbyist.SelectColumn(sqllobbyist.VoterId);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.ContactId);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.LastName);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.FirstName);
            sqllobbyist.SelectColumn(sqllobbyist.sqlvoter.MiddleName);
        }
    }

}
