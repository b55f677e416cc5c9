/*
 * Shows a subject voter's relationships in a grid. Each row comes from a voter-relation table
 * joined to the related voter, that voter's default display address and the relation type. Prepare
 * stores the subject and builds that table once through Prepare_CreateTable, then applies the
 * format and sort and adds the context-menu handler before PrepareHandlers. Prepare_SystemFormat
 * lays out the visible columns, including client session counts and login dates, and
 * Prepare_SystemSelect picks the queried columns. Clicking an e-mail link runs OnClickEmail, which
 * needs Cardvoter to be set.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    /// <summary>
    /// Grid unit for a client's relationships, built on the shared data grid unit base.
    /// </summary>
    public class TrlDesk_DataGridUnit_ClientUser : TrlDesk_DataGridUnit
    {
        /// <summary>
        /// Subject voter id, passed to the e-mail writer only in internal marketing mode.
        /// </summary>
        public int VoterId;
        /// <summary>
        /// Owning voter card; OnClickEmail uses it for the unsaved-changes check, for direct
        /// sending and for the e-mail sent and closed callbacks.
        /// </summary>
        public TrlDesk_Card_Voter Cardvoter;
		/// <summary>
		/// Related (object) voter joined in Prepare_CreateTable; supplies the name, contact and
		/// phone columns.
		/// </summary>
		public TrlCore_SqlTable_Voter sqlvoterobject;
        /// <summary>
        /// Set by Prepare from its argument.
        /// </summary>
        public TrlCore_SqlTable_Voter sqlvotersubject;
        /// <summary>
        /// Root table of the grid; null until Prepare_CreateTable, which throws if this is already
        /// set.
        /// </summary>
        public TrlCore_SqlTable_VoterRelation sqlvoterrelation;
        /// <summary>
        /// Joined relation-type table that supplies the description used in sorting and the
        /// reciprocal relation key.
        /// </summary>
        public TrlCore_SqlTable_Relation sqlrelationtrl;       
                                                                                    
        /// <summary>
        /// Turns on debug only for developers and takes the export permission from the global
        /// settings. It hides the new and refresh buttons and enables sort/filter/format, the
        /// include column, the summary and multi-row selection, all before PrepareBase runs.
        /// </summary>
        public TrlDesk_DataGridUnit_ClientUser(TrlCore_Context context) : base(context)
        {
            if (context.global.Developer) Debug = true;
            AllowExport = context.global.AllowExport;

            ShowNewButton = false;
            ShowToolStrip = true;           
            ShowRefreshButton = false;
            ShowSortFilterFormatButtons = true;
            ShowIncludeColumn = true;
            AllowFormatSave = true;
            AllowFormatDefault = true;
            ShowSummary = true;            
            MultiSelect = true;
            PrepareBase();
        }

        /// <summary>
        /// Empty override, so a refresh call on this unit does nothing here.
        /// </summary>
        public override void ActionRefresh()
        {

        }

        /// <summary>
        /// Added by Prepare. For the right-clicked cell it creates a new context menu each time,
        /// moves the grid position to that column and row, and returns the menu through the event
        /// args.
        /// </summary>
        public void OnCellContextMenuStripNeeded(object sender, DataGridViewCellContextMenuStripNeededEventArgs datagridviewcellmenustripneededeventargs)
        {
            ExtDesk_ContextMenuStrip contextmenustrip = new ExtDesk_ContextMenuStrip(context);

            int intRowNumberAbsolute = datagridviewcellmenustripneededeventargs.RowIndex;
            int intColNumberAbsolute = datagridviewcellmenustripneededeventargs.ColumnIndex;
            DataGridViewCell datagridviewcell = datagridview[intColNumberAbsolute, intRowNumberAbsolute];
            Position(intColNumberAbsolute, intRowNumberAbsolute);

            if (sqlvoterrelation.sqldatabase.IsLicense)
            {
            }
            datagridviewcellmenustripneededeventargs.ContextMenuStrip = contextmenustrip;
        }


        /// <summary>
        /// Handles clicks on the e-mail link column. Async void lets it await the card's send and
        /// the writer's preparation from an event.
        /// </summary>
        public override async void OnClickEmail(ExtDesk_DataGridViewLinkCell datagridviewlinkcell)
        {                       
            // If WebView2 failed to initialize, it shows a modal runtime message and stops before
            // reading the cell.
            if (context.global.WebView2FailedInitialization)
            {
                ExtDesk_Compact_WebView2RunTimeMessage panelCompact = new ExtDesk_Compact_WebView2RunTimeMessage(context, this);
                panelCompact.LaunchAsModalDialog();
                return;
            }

            // Only a non-empty string value continues; null, non-string or empty cells return with
            // no message.
            if (!(datagridviewlinkcell.Value is string)) return;
            string strEmail = (string)datagridviewlinkcell.Value;
            if (strEmail == "") return;

            // Loads the relation row under the clicked grid row, so ObjectVoterKey and
            // sqlvoterObject below refer to that relationship.
            sqlvoterrelation.GetDataThruView(datagridviewlinkcell.RowIndex);          

            // In internal marketing mode, e-mail is blocked while the card has unsaved changes or
            // its organization type is null.
            if (context.global.IsInternalMarketingMode)
            {
                if (Cardvoter.IsUpdated())
                {
                    ExtDesk_Util.DisplayError("Please save this record before emailing one of the relations.");
                    return;
                }
                if (Cardvoter.sqlvoter.sqlorg.OrgTypeId.NullValue)
                {
                    ExtDesk_Util.DisplayError("Please specify the organization type before emailing one of the relations.");
                    return;
                }
            }

            // Builds an e-mail selection table seeded with the clicked address and derives the To
            // and CC lists from it.
            TrlCore_SqlTable_EmailSelection sqlemailselection = sqlvoterrelation.CreateEmailSelectionTable();
            sqlvoterrelation.LoadEmailSelectionTable(sqlemailselection, strEmail);
            sqlemailselection.GetAddressLists(out string strAddressTo, out ExtCore_ArrayList arraylistTo, out string strAddressCc, out ExtCore_ArrayList arraylistCC);
            // Without transactional sending through TB, the card sends directly to the To
            // addresses and the CC list is not used.
            if (!context.global.SendTranEmailThruTB)
            {
                await Cardvoter.SendEmail(strAddressTo);
                return;
            }

            // CC is cleared, so the writer path passes only the To addresses.
            strAddressCc = "";
            arraylistCC = new ExtCore_ArrayList(context);
            // The writer and the card reference each other, so the card can reach the open writer
            // and the writer can reach the card.
            TrlDesk_Card_Email_Writer_Single cardemailwritersingle = new TrlDesk_Card_Email_Writer_Single(context, formContainer);
            Cardvoter.Cardemailwritersingle = cardemailwritersingle;
            cardemailwritersingle.Cardvoter = Cardvoter;
            // The writer is prepared asynchronously before it is centered and launched.
            await cardemailwritersingle.PrepareAsync();
            cardemailwritersingle.SetStartLocationToCenterParent();

            // Internal marketing mode passes the subject id, the related voter key and table, and
            // both addresses; otherwise it passes only the related voter key and the To addresses.
            if (context.global.IsInternalMarketingMode) cardemailwritersingle.Launch(VoterId, sqlvoterrelation.ObjectVoterKey.Data, sqlvoterrelation.sqlvoterObject, strAddressTo, strAddressCc);
            else cardemailwritersingle.Launch(sqlvoterrelation.ObjectVoterKey.Data, strAddressTo);
            // The sent callback is set after Launch but before the dialog is shown.
            cardemailwritersingle.Delegateemailsent = Cardvoter.OnEmailSent;

            // Modeless, owned by the card's form; on close the card's handler is called.
            cardemailwritersingle.LaunchAsModelessDialog(Cardvoter.formContainer, Cardvoter.OnClosed_EmailForm);
        }


        /// <summary>
        /// Order matters: the table must exist before formatting. The datatable and caption are set
        /// before the sort is applied to the dataview, and the menu handler is combined in before
        /// PrepareHandlers.
        /// </summary>
        public void Prepare(TrlCore_SqlTable_Voter sqlvotersubject)
		{
            this.sqlvotersubject = sqlvotersubject;
            Prepare_CreateTable();

            TrlCore_SqlTable_Voter sqlvoterobject = sqlvoterrelation.sqlvoterObject;
            TrlCore_SqlTable_Relation sqlrelation = sqlvoterrelation.sqlrelation;
            Prepare_Format(sqlvoterrelation);
            datatable = sqlvoterrelation.dtable;
            SetCaptionText("Relationships");

            // Sorts by last, first and middle name, then relation description, start date, end
            // date, and the relation key as the final tiebreak. With ShowMostRecentDateFirst, a
            // person with the same relation twice shows the later start date first.
            string strSort;
            if (context.global.ShowMostRecentDateFirst)
            {
                strSort = sqlvoterobject.LastName.GridColName + ","
                                + sqlvoterobject.FirstName.GridColName + ","
                                + sqlvoterobject.MiddleName.GridColName + ","
                                + sqlrelation.Description.GridColName + ","
                                + sqlvoterrelation.DateStarted.GridColName + " DESC,"
                                + sqlvoterrelation.DateEnded.GridColName + " DESC,"
                                + sqlvoterrelation.VoterRelationKey.GridColName;
            }
            else
            {
                strSort = sqlvoterobject.LastName.GridColName + ","
                                + sqlvoterobject.FirstName.GridColName + ","
                                + sqlvoterobject.MiddleName.GridColName + ","
                                + sqlrelation.Description.GridColName + ","
                                + sqlvoterrelation.DateStarted.GridColName + ","
                                + sqlvoterrelation.DateEnded.GridColName + ","
                                + sqlvoterrelation.VoterRelationKey.GridColName;
            }
            dataview.Sort = strSort;


            datagridview.AllowDrop = true;

            // Delegate.Combine appends to any handler already stored instead of replacing it.
            CellContextMenuStripNeededEventHandler = (DataGridViewCellContextMenuStripNeededEventHandler)Delegate.Combine(CellContextMenuStripNeededEventHandler, new DataGridViewCellContextMenuStripNeededEventHandler(OnCellContextMenuStripNeeded));
          
            PrepareHandlers();
        }


        /// <summary>
        /// Creates the relation table with its joins and may run only once per unit; a second call
        /// throws.
        /// </summary>
        public override ExtCore_SqlTable Prepare_CreateTable()
        {
            if (sqlvoterrelation != null) throw new ExtCore_Exception("redundant Prepare Table request");
            sqlvoterrelation = new TrlCore_SqlTable_VoterRelation(context);
			sqlvoterobject = sqlvoterrelation.Join_VoterObject();
            sqlvoterobject.JoinOuter_DefaultDisplayAddress();
            sqlrelationtrl = sqlvoterrelation.Join_Relation();
			
			// Turns on links for the related voter's columns, which the link columns in the format
			// rely on.
			sqlvoterobject.LinksEnabled = true;
            
            sqlvoterrelation.SetOwner(panelformOwner);
            return sqlvoterrelation;
        }


        /// <summary>
        /// Rebuilds every column from scratch. ContactId gets width 0, so it is kept but not
        /// visible. Freeze is called after the name columns, and the total summary is activated
        /// right after the session count column.
        /// </summary>
        public override void Prepare_SystemFormat()
        {
            DeleteAllColumns();
            CreateIncludeColumn();
            CreateLinkColumn(sqlvoterrelation.VoterRelationKey, "ID", 50);
			CreateLinkColumn(sqlvoterobject.ContactId, "ID", 0);
            CreateLinkColumn(sqlvoterobject.LastName, "Last Name", 80);
            CreateLinkColumn(sqlvoterobject.FirstName, "First Name", 80);
            CreateLinkColumn(sqlvoterobject.MiddleName, "MI", 25);
            Freeze();
            CreateTextBoxColumn_Format0(sqlvoterrelation.ClientSessionCount, "Session Count", 50);
            ActivateSummary_Total();
            CreateTextBoxColumn_Date(sqlvoterrelation.ClientSessionFirstLoginDate, "First Logged In");
            CreateTextBoxColumn_Date(sqlvoterrelation.ClientSessionLastLoginDate, "Last Logged In");
			CreateLinkColumn(sqlvoterobject.EmailAddress, "E-mail Address", 150);
            // Registered right after the e-mail link column; OnClickEmail reads that cell's value
            // as the address.
            RegisterClickHandler(OnClickEmail);
            CreateCheckBoxColumn(sqlvoterobject.EmailListFlag, "Sub- scribed", 40);
            CreateTextBoxColumn_Phone(sqlvoterobject.PhoneBus, "Work Phone", 100);
            CreateTextBoxColumn_Phone(sqlvoterobject.PhoneCell, "Cell Phone", 100);
            CreateTextBoxColumn_Phone(sqlvoterobject.PhoneHome, "Home Phone", 100);         
        }


        /// <summary>
        /// The select list includes columns that are not displayed. The dates and relation
        /// description feed the sort, ObjectVoterKey is read by OnClickEmail, and the address, note
        /// and key fields are selected as well.
        /// </summary>
        public override void Prepare_SystemSelect()
        {
            sqlvoterrelation.SelectColumn(sqlvoterrelation.Include);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.VoterRelationKey);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.RelationKey);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.SubjectVoterKey);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.ObjectVoterKey);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.DateCreated);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.DateStarted);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.DateEnded);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.ReciprocalVoterRelationKey);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.Note);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.ClientSessionCount);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.ClientSessionFirstLoginDate);
            sqlvoterrelation.SelectColumn(sqlvoterrelation.ClientSessionLastLoginDate);
            sqlvoterrelation.SelectColumn(sqlvoterobject.ContactId);
            sqlvoterrelation.SelectColumn(sqlvoterobject.LastName);
            sqlvoterrelation.SelectColumn(sqlvoterobject.FirstName);
            sqlvoterrelation.SelectColumn(sqlvoterobject.MiddleName);
            sqlvoterrelation.SelectColumn(sqlvoterobject.sqladdressDefaultDisplay.Street);
            sqlvoterrelation.SelectColumn(sqlvoterobject.sqladdressDefaultDisplay.Street2);
            sqlvoterrelation.SelectColumn(sqlvoterobject.sqladdressDefaultDisplay.City);
            sqlvoterrelation.SelectColumn(sqlvoterobject.sqladdressDefaultDisplay.State);
            sqlvoterrelation.SelectColumn(sqlvoterobject.EmailAddress);
            sqlvoterrelation.SelectColumn(sqlvoterobject.EmailListFlag);
            sqlvoterrelation.SelectColumn(sqlvoterobject.PhoneBus);
            sqlvoterrelation.SelectColumn(sqlvoterobject.PhoneCell);
            sqlvoterrelation.SelectColumn(sqlvoterobject.PhoneHome);
            sqlvoterrelation.SelectColumn(sqlrelationtrl.Description);
            sqlvoterrelation.SelectColumn(sqlrelationtrl.ReciprocalRelationKey);
        }
    }
}
