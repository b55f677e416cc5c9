/*
 * Defines small loader panels, each a TrlDesk_Panel_Load subclass, that fill one SQL table object
 * with records for a desk window. Each constructor sets a window id, a preference version of 1 and
 * the caption shown while loading. Each LoadData override then sets ordering and filters on its
 * public table field and loads it. The caller must assign that table field, and any key fields
 * such as EventID, ContactId or VoterId, before LoadData runs, because the methods use them
 * without null checks. The check-number loader differs: it locks a connection and reads a single
 * value from a stored procedure instead of loading rows.
 */
using ExtCore;
using System;
using System.Windows.Forms;

namespace TrlDeskNet
{
	/// <summary>
	/// Loads the application list into sqlapplication, which the caller must assign before LoadData
	/// runs.
	/// </summary>
	public class TrlDesk_Compact_LoadApplication : TrlDesk_Panel_Load
	{
		//:START:\\constructor\\
		#region TrlDesk_Compact_LoadApplication Constructor

		public TrlDesk_Compact_LoadApplication(TrlCore.TrlCore_Context context, Control controlOwner)
			: base(context, controlOwner)
		{
			WindowId = 53577;
			WindowPreferenceVersion = 1;
			Text = "Load Application";
		}
		//:END:\\constructor\\
		#endregion

		//:START:\\data\\
		#region TrlDesk_Compact_LoadApplication Data

		public ExtCore_SqlTable_Application sqlapplication;
		#endregion

		//:START:\\loaddata\\
		#region TrlDesk_Compact_LoadApplication LoadData Method

		public override void LoadData()
		{
			// Sorts by application name, and by ApplicationId within equal names, so the row order
			// stays fixed.
			sqlapplication.SetOrder(sqlapplication.ApplicationName, sqlapplication.ApplicationId);
			// Every load call in these panels passes null as its first argument.
			sqlapplication.SqlLoad(null);
		}
		#endregion
	}

    /// <summary>
    /// Appointment loader; LoadData adds no ordering or filter of its own.
    /// </summary>
    public class TrlDesk_Compact_LoadAppointments : TrlDesk_Panel_Load
    {
        //:START:\\constructor\\
        #region TrlDesk_Compact_LoadAppointments Constructor

        public TrlDesk_Compact_LoadAppointments(TrlCore.TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 54010;
            WindowPreferenceVersion = 1;
            Text = "Load Appointments";
        }
        //:END:\\constructor\\
        #endregion

        //:START:\\data\\
        #region TrlDesk_Compact_LoadAppointments Data

        public int VoterId;
        public TrlCore.TrlCore_SqlTable_Appointment sqlappointment;
        #endregion

        //:START:\\loaddata\\
        #region TrlDesk_Compact_LoadAppointments LoadData Method

        public override void LoadData()
        {
            // The rows returned depend entirely on how the caller set up sqlappointment before
            // this call.
            sqlappointment.SqlLoad(null);
        }
        #endregion
    }

    public class TrlDesk_Compact_LoadAuctionItem : TrlDesk_Panel_Load
    {
        //:START:\\constructor\\
        #region TrlDesk_Compact_LoadAuctionItem Constructor

        public TrlDesk_Compact_LoadAuctionItem(TrlCore.TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 52465;
            WindowPreferenceVersion = 1;
            Text = "Load Auction Item";
        }
        //:END:\\constructor\\
        #endregion

        //:START:\\data\\
        #region TrlDesk_Compact_LoadAuctionItem Data

        public int EventID;
        public TrlCore.TrlCore_SqlTable_AuctionItem sqlauctionitem;
        #endregion

        //:START:\\loaddata\\
        #region TrlDesk_Compact_LoadAuctionItem LoadData Method

        public override void LoadData()
        {
            // Sorts by item number, then limits rows to those whose EventId equals EventID. Set
            // EventID before LoadData; an unset int field is 0 and filters on EventId = 0.
            sqlauctionitem.SetOrder(sqlauctionitem.ItemNumber);
            sqlauctionitem.AltWhere(sqlauctionitem.EventId, "=", EventID);
            sqlauctionitem.SqlLoad(null);
        }
        #endregion
    }

    /// <summary>
    /// Reads one value rather than a row set: CheckNumber receives the stored procedure's result
    /// for the account currently held in sqlaccount.
    /// </summary>
    public class TrlDesk_Compact_LoadCheckNumber : TrlDesk_Panel_Load
    {
        //:START:\\constructor\\
        #region TrlDesk_Compact_LoadCheckNumber Constructor

        public TrlDesk_Compact_LoadCheckNumber(TrlCore.TrlCore_Context context, Control controlOwner) : base(context, controlOwner)
        {	//:base\\
            WindowId = 52313;
            WindowPreferenceVersion = 1;
            Text = "Retrieving Check Number";
        }
        //:END:\\constructor\\
        #endregion

        //:START:\\data\\
        #region TrlDesk_Compact_LoadCheckNumber Data

        public int CheckNumber;
        public TrlCore.TrlCore_SqlTable_Account sqlaccount;
        #endregion

        //:START:\\loaddata\\
        #region TrlDesk_Compact_LoadCheckNumber LoadData Method

        public override void LoadData()
        {	//:Load\\
            // Starts as null and is passed by ref, so LockPrimaryConnection can hand back the
            // connection it locked.
            ExtCore_SqlConn connforupdate = null;
            sqlaccount.LockPrimaryConnection(ref connforupdate);
            try
            {
                // Uses the AccountId of sqlaccount's current data. If the call throws, CheckNumber
                // keeps its previous value.
                CheckNumber = TrlCore.TrlCore_SqlProc_GetCheckNumber.Call(context, connforupdate, sqlaccount.AccountId.Data);
            }
            finally
            {
                // Runs in finally, so the lock taken above is released even when the procedure
                // call throws.
                sqlaccount.UnlockPrimaryConnection(ref connforupdate);
            }
        }
        #endregion
    }

    /// <summary>
    /// Loads the e-mail links clicked by one voter, passing VoterId to the table's own
    /// LoadRowsForVoter query.
    /// </summary>
    public class TrlDesk_Compact_LoadClickedLinks : TrlDesk_Panel_Load
    {
        //:START:\\constructor\\
        #region TrlDesk_Compact_LoadClickedLinks Constructor

        public TrlDesk_Compact_LoadClickedLinks(TrlCore.TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51727;
            WindowPreferenceVersion = 1;
            Text = "Load Clicked E-Mail Links";
        }
        //:END:\\constructor\\
        #endregion

        //:START:\\data\\
        #region TrlDesk_Compact_LoadClickedLinks Data

        public int VoterId;
        public TrlCore.TrlCore_SqlTable_EmailClickedLink sqlemailclickedlink;
        #endregion

        //:START:\\loaddata\\
        #region TrlDesk_Compact_LoadClickedLinks LoadData Method

        public override void LoadData()
        {
            sqlemailclickedlink.LoadRowsForVoter(null, VoterId);
        }
        #endregion
    }

    /// <summary>
    /// Loads client sessions either for a whole organization or for a single contact, selected by
    /// OrganizationView.
    /// </summary>
    public class TrlDesk_Compact_LoadClientSessions : TrlDesk_Panel_Load
    {
        //:START:\\constructor\\
        #region TrlDesk_Compact_LoadClientSessions Constructor

        public TrlDesk_Compact_LoadClientSessions(TrlCore.TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 53629;
            WindowPreferenceVersion = 1;
            Text = "Load Client Sessions";
        }
        //:END:\\constructor\\
        #endregion

        //:START:\\data\\
        #region TrlDesk_Compact_LoadClientSessions Data

        public int ContactId;
        public int OrgId;
        public TrlCore.TrlCore_SqlTable_ClientSession sqlclientsession;
        public bool OrganizationView = false;
        #endregion

        //:START:\\loaddata\\
        #region TrlDesk_Compact_LoadClientSessions LoadData Method

        public override void LoadData()
        {
            // Only one filter is applied. With OrganizationView true, rows match ClientId = OrgId
            // and ContactId is ignored. Otherwise rows match ContactId = ContactId; for example,
            // ContactId 12 gives only that contact's sessions.
            if (OrganizationView == true) sqlclientsession.AltWhere(sqlclientsession.ClientId, "=", OrgId);
                else sqlclientsession.AltWhere(sqlclientsession.ContactId, "=", ContactId);
            // Orders by ClientSessionId, with the second argument passed to SetOrder unchanged.
            sqlclientsession.SetOrder(sqlclientsession.ClientSessionId, 48683);
            sqlclientsession.SqlLoad(null);
        }
        #endregion
    }

    public class TrlDesk_Compact_LoadClientUsers : TrlDesk_Panel_Load
    {
        //:START:\\constructor\\
        #region TrlDesk_Compact_LoadClientUsers Constructor

        public TrlDesk_Compact_LoadClientUsers(TrlCore.TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51764;
            WindowPreferenceVersion = 1;
            Text = "Load Relationships";
        }
        //:END:\\constructor\\
        #endregion

        //:START:\\data\\
        #region TrlDesk_Compact_LoadClientUsers Data

        public int VoterId;
        public TrlCore.TrlCore_SqlTable_VoterRelation sqlvoterrelation;
        #endregion

        //:START:\\loaddata\\
        #region TrlDesk_Compact_LoadClientUsers LoadData Method

        public override void LoadData()
        {
            // Sorts by the related voter's last, first and middle name, with VoterRelationKey
            // breaking ties between equal names.
            sqlvoterrelation.SetOrder(sqlvoterrelation.sqlvoterObject.LastName, sqlvoterrelation.sqlvoterObject.FirstName, sqlvoterrelation.sqlvoterObject.MiddleName, sqlvoterrelation.VoterRelationKey);
            // AltWhere sets the first condition and WhereAnd below adds the second. The query
            // keeps rows where SubjectVoterKey = VoterId AND RelationKey equals the constant
            // below.
            sqlvoterrelation.AltWhere(sqlvoterrelation.SubjectVoterKey, "=", VoterId);
            sqlvoterrelation.WhereAnd(sqlvoterrelation.RelationKey, "=",20053);
            sqlvoterrelation.SqlLoad(null);
        }
        #endregion
    }

    /// <summary>
    /// Loads the allocation rows of one contribution, chosen by ContributionId.
    /// </summary>
    public class TrlDesk_Compact_LoadContributionAllocations : TrlDesk_Panel_Load
    {
        //:START:\\constructor\\
        #region TrlDesk_Compact_LoadContributionAllocations Constructor

        public TrlDesk_Compact_LoadContributionAllocations(TrlCore.TrlCore_Context context, Control controlOwner)
            : base(context, controlOwner)
        {
            WindowId = 51728;
            WindowPreferenceVersion = 1;
            Text = "Load Contribution Allocations";
        }
        //:END:\\constructor\\
        #endregion

        //:START:\\data\\
        #region TrlDesk_Compact_LoadContributionAllocations Data

        public int ContributionId;
        public TrlCore.TrlCore_SqlTable_ContributionAllocation sqlcontributionallocation;
        #endregion

        //:START:\\loaddata\\
        #region TrlDesk_Compact_LoadContributionAllocations LoadData Method

        public override void LoadData()
        {	//:Load\\
            // Delegates the query to the table's LoadRowsForContribution.
            sqlcontributionallocation.LoadRowsForContribution(null, ContributionId);
            // A null dtable after the load is treated as a failure and raises ExtCore_Exception
            // naming LoadData. A non-null table with zero rows passes this check.
            if (sqlcontributionallocation.dtable == null) throw new ExtCore_Exception("sqlcontributionallocation.dtable = null", "C:\\Users\\devuser\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Compact\\TrlDesk_Compact_LoadContributionAllocations.CS", "LoadData", 52);
        }
        #endregion
    }
}
