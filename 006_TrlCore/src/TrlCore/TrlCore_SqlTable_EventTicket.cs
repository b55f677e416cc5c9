namespace TrlCore
	{
	using System.Reflection;
	using ExtCore;


	////////////////////////////////////////////////////////////////////////////////
	//										                                                        //
	//     TrlCore_SqlTable_EventTicket				                                  //
	//                                                                              //
	////////////////////////////////////////////////////////////////////////////////
	// One row per ticket of an event: the order line that sold it, the contact who attends and,
	// for seated events, the venue seat.
	//

	[AutoUpdate]
	[SqlTable]
	public class TrlCore_SqlTable_EventTicket : TrlCore_SqlTable
		{
		public TrlCore_Context context { get { return ((TrlCore_Context)base.context); } }
		protected ExtCore_DescBool _WillCall;
		protected ExtCore_DescInteger _EventId;
		protected ExtCore_DescInteger _EventTicketId;
		protected ExtCore_DescInteger _OrderId;
		protected ExtCore_DescInteger _OrderLineId;
		protected ExtCore_DescInteger _VenueSeatId;
		protected ExtCore_DescInteger _VoterId;
		protected ExtCore_DescString _Note;

		/// <summary>
		/// Each column ID pairs with the _CL name below, which is "CL" plus the ID zero-padded to
		/// six digits: 49102 gives "CL049102".
		/// </summary>
		public const int _ID_EventId = 49102;
		public const int _ID_EventTicketId = 49107;
		public const int _ID_Note = 49103;
		public const int _ID_OrderId = 49104;
		public const int _ID_OrderLineId = 49105;
		public const int _ID_VenueSeatId = 52264;
		public const int _ID_VoterId = 49106;
		public const int _ID_WillCall = 57901;

		public const string _CL_EventId = "CL049102";
		public const string _CL_EventTicketId = "CL049107";
		public const string _CL_Note = "CL049103";
		public const string _CL_OrderId = "CL049104";
		public const string _CL_OrderLineId = "CL049105";
		public const string _CL_VenueSeatId = "CL052264";
		public const string _CL_VoterId = "CL049106";
		public const string _CL_WillCall = "CL057901";


		private static readonly ExtCore_SqlTableStaticData _StaticData = new ExtCore_SqlTableStaticData();

		public override ExtCore_SqlTableStaticData StaticData { get { return (_StaticData); } }

		//
		////////////////////////////////////////////////////////////////////////////////
		// SQL fields
		////////////////////////////////////////////////////////////////////////////////
		/// <summary>
		/// The ticket is held at the box office instead of being sent.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescBool WillCall {
			get {
				if (_WillCall == null)
					_WillCall = base.CreateDescBool(_ID_WillCall, _CL_WillCall, "WillCall");
				return (_WillCall);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger EventId {
			get {
				if (_EventId == null)
					_EventId = base.CreateDescInteger(_ID_EventId, _CL_EventId, "EventId");
				return (_EventId);
				}
			}
		[IdentityKey]
		[ColumnDescriptor]
		public ExtCore_DescInteger EventTicketId {
			get {
				if (_EventTicketId == null)
					_EventTicketId = base.CreateDescInteger_Identity(_ID_EventTicketId, _CL_EventTicketId, "EventTicketId");
				return (_EventTicketId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger OrderId {
			get {
				if (_OrderId == null)
					{
					_OrderId = base.CreateDescInteger(_ID_OrderId, _CL_OrderId, "OrderId");
					_OrderId.NullAllowed = true;
					}
				return (_OrderId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescInteger OrderLineId {
			get {
				if (_OrderLineId == null)
					{
					_OrderLineId = base.CreateDescInteger(_ID_OrderLineId, _CL_OrderLineId, "OrderLineId");
					_OrderLineId.NullAllowed = true;
					}
				return (_OrderLineId);
				}
			}
		/// <summary>
		/// Null for events without a seating chart.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger VenueSeatId {
			get {
				if (_VenueSeatId == null)
					{
					_VenueSeatId = base.CreateDescInteger(_ID_VenueSeatId, _CL_VenueSeatId, "VenueSeatId");
					_VenueSeatId.NullAllowed = true;
					}
				return (_VenueSeatId);
				}
			}
		/// <summary>
		/// The attendee; null while the purchaser has not named one.
		/// </summary>
		[ColumnDescriptor]
		public ExtCore_DescInteger VoterId {
			get {
				if (_VoterId == null)
					{
					_VoterId = base.CreateDescInteger(_ID_VoterId, _CL_VoterId, "VoterId");
					_VoterId.NullAllowed = true;
					}
				return (_VoterId);
				}
			}
		[ColumnDescriptor]
		public ExtCore_DescString Note {
			get {
				if (_Note == null)
					_Note = base.CreateDescString(_ID_Note, _CL_Note, "Note", 255);
				return (_Note);
				}
			}



		/// <summary>
		/// Set by the Join methods below, and null until that join is requested.
		/// </summary>
		public TrlCore_SqlTable_Event sqlevent;
		public TrlCore_SqlTable_Order sqlorder;
		public TrlCore_SqlTable_OrderLine sqlorderline;
		public TrlCore_SqlTable_VenueSeat sqlvenueseat;
		public TrlCore_SqlTable_Voter sqlvoter;

		public TrlCore_SqlTable_EventTicket(TrlCore_Context context) : base(context)
			{
			}
		public TrlCore_SqlTable_EventTicket(TrlCore_Context context, bool flgSelect) : base(context, flgSelect)
			{
			}
		public TrlCore_SqlTable_EventTicket(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase) : base(context, sqldatabase)
			{
			}
		public TrlCore_SqlTable_EventTicket(TrlCore_Context context, ExtCore_SqlDatabase sqldatabase, bool flgSelect) : base(context, sqldatabase, flgSelect)
			{
			}

		public override void CreateDescriptors()
			{
			}

		public override void CreateTableExtension()
			{
			if (_TableExtension == null)
				context.global.TableExtensions.GetInstance_EventTicket(this);
			}

		public override void DefineConstraints()
			{
			DefineConstraint_Foreign(EventId, "TB011277", "CL011279");
			DefineConstraint_Foreign(OrderId, "TB049160", "CL049162");
			DefineConstraint_Foreign(OrderLineId, "TB049161", "CL049166");
			DefineConstraint_Foreign(VoterId, "TB005498", "CL005500");
			DefinePassiveConstraint_Foreign(VenueSeatId, "TB052172", "CL052176");
			}

		[AutoUpdate]
		protected override (PropertyInfo[], FieldInfo[]) GetReflectionInfo() => (GetType().GetProperties(), GetType().GetFields(BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public));

		//
		////////////////////////////////////////////////////////////////////////////////
		// Join tables
		////////////////////////////////////////////////////////////////////////////////
		[AutoUpdate]
		[JoinInner]
		[JoinLinkage("EventId", "EventId")]
		[JoinTableReference("sqlevent")]
		public TrlCore_SqlTable_Event Join_Event()
			{
			if (sqlevent != null)
				throw new ExtCore_Exception("redundant join request");
			sqlevent = new TrlCore_SqlTable_Event(context);
			base.Join(sqlevent, EventId, sqlevent.EventId);
			return (sqlevent);
			}
		[AutoUpdate]
		[JoinInner]
		[JoinLinkage("OrderId", "OrderId")]
		[JoinTableReference("sqlorder")]
		public TrlCore_SqlTable_Order Join_Order()
			{
			if (sqlorder != null)
				throw new ExtCore_Exception("redundant join request");
			sqlorder = new TrlCore_SqlTable_Order(context);
			base.Join(sqlorder, OrderId, sqlorder.OrderId);
			return (sqlorder);
			}
		[AutoUpdate]
		[JoinOuter]
		[JoinLinkage("OrderId", "OrderId")]
		[JoinTableReference("sqlorder")]
		public TrlCore_SqlTable_Order JoinOuter_Order()
			{
			if (sqlorder != null)
				throw new ExtCore_Exception("redundant join request");
			sqlorder = new TrlCore_SqlTable_Order(context);
			base.JoinOuter(sqlorder, OrderId, sqlorder.OrderId);
			return (sqlorder);
			}
		[AutoUpdate]
		[JoinInner]
		[JoinLinkage("OrderLineId", "OrderLineId")]
		[JoinTableReference("sqlorderline")]
		public TrlCore_SqlTable_OrderLine Join_OrderLine()
			{
			if (sqlorderline != null)
				throw new ExtCore_Exception("redundant join request");
			sqlorderline = new TrlCore_SqlTable_OrderLine(context);
			base.Join(sqlorderline, OrderLineId, sqlorderline.OrderLineId);
			return (sqlorderline);
			}
		[AutoUpdate]
		[JoinOuter]
		[JoinLinkage("VenueSeatId", "VenueSeatId")]
		[JoinTableReference("sqlvenueseat")]
		public TrlCore_SqlTable_VenueSeat JoinOuter_VenueSeat()
			{
			if (sqlvenueseat != null)
				throw new ExtCore_Exception("redundant join request");
			sqlvenueseat = new TrlCore_SqlTable_VenueSeat(context);
			base.JoinOuter(sqlvenueseat, VenueSeatId, sqlvenueseat.VenueSeatId);
			return (sqlvenueseat);
			}
		public TrlCore_SqlTable_Voter JoinOuter_Voter()
			{
			return (JoinOuter_Voter(null));
			}
		/// <summary>
		/// The order joins the voter table for the purchaser, so the attendee's voter table takes
		/// the alias passed here to sit in the same query.
		/// </summary>
		public TrlCore_SqlTable_Voter JoinOuter_Voter(string strNameAs)
			{
			if (sqlvoter != null)
				throw new ExtCore_Exception("redundant join request");
			sqlvoter = new TrlCore_SqlTable_Voter(context);
			sqlvoter.TableNameAs = strNameAs;
			string strNameQualified = "";
			if (strNameAs != null)
				strNameQualified += strNameAs + ".";
			strNameQualified += ExtCore_SqlTable.GetName(context, "CL005500");
			string strJoin = ExtCore_SqlTable.StringFromRelation(context, VoterId, "=", strNameQualified);
			base.JoinOuter(sqlvoter, strJoin);
			return (sqlvoter);
			}

		//
		////////////////////////////////////////////////////////////////////////////////
		// SQL statements
		////////////////////////////////////////////////////////////////////////////////
		public void LoadRowsforEvent(ExtCore_SqlConn sqlconn, int intEventId)
			{
			sqlparmlistWhere = new ExtCore_SqlParmList(context);
			ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Integer(intEventId);
			strWhere = ExtCore_SqlTable.StringFromRelation(context, EventId, "=", sqlparm);
			SqlLoad(sqlconn);
			}

		/// <summary>
		/// Tickets the contact attends, and tickets on orders the contact bought.
		/// </summary>
		public void LoadRowsforPurchaserOrAttendee(ExtCore_SqlConn sqlconn, int intVoterId)
			{
			sqlparmlistWhere = new ExtCore_SqlParmList(context);
			ExtCore_SqlParm sqlparm = sqlparmlistWhere.AddParm_Integer(intVoterId);
			string strSubWhere = ExtCore_SqlTable.StringFromRelation(context, "CL049162", "=", OrderId);
			strSubWhere = ExtCore_SqlTable.StringFromRelationAnd(context, strSubWhere, "CL049164", "=", sqlparm.ParmName);
			strWhere = ExtCore_SqlTable.StringFromRelation(context, VoterId, "=", sqlparm)
			         + " OR EXISTS (SELECT * FROM TB049160 WHERE " + strSubWhere + ")";
			SqlLoad(sqlconn);
			}

		/// <summary>
		/// Marks the seats of the chart that a loaded ticket holds as sold and the others as
		/// available. The tickets of the event (with VenueSeatId) must be loaded first.
		/// </summary>
		public string OLDBuidSVGVenueMapSoldList(string strXml)
			{
			string strSeatId;
			int intSeatId;
			bool blnSeatIdConversionError;
			ExtCore_XmlDocument xmldoc = new ExtCore_XmlDocument(context);
			System.Xml.XmlNodeList nodelist = null;
			xmldoc.LoadXml(strXml);
			nodelist = xmldoc.GetElementsByTagName("circle");
			foreach (ExtCore_XmlElement node in nodelist)
				{
				strSeatId = node.GetAttributeString("data-seatid");
				if (string.IsNullOrEmpty(strSeatId))
					continue;
				intSeatId = ExtCore_Int32.Parse(context, strSeatId, out blnSeatIdConversionError);
				if (blnSeatIdConversionError)
					{
					node.SetAttribute("data-status", "e");
					node.SetAttribute("class", "seat error");
					}
				else if (FindRow_Alt(VenueSeatId, intSeatId) != null)
					{
					node.SetAttribute("data-status", "s");
					node.SetAttribute("class", "seat unavailable");
					}
				else
					{
					node.SetAttribute("data-status", "a");
					node.SetAttribute("class", "seat available");
					}
				}
			return xmldoc.XmlToString();
			}

		public string SelectRowsForEventTicket(ExtCore_SqlParm sqlparmEventTicketId)
			{
			base.Where(EventTicketId, "=", sqlparmEventTicketId);
			base.SetSqlSelect();
			return (strSql);
			}

		public string SelectRowsForOrder(ExtCore_SqlParm sqlparmOrderId)
			{
			base.Where(OrderId, "=", sqlparmOrderId);
			base.SetOrder(EventTicketId);
			base.SetSqlSelect();
			return (strSql);
			}

		public string SelectRowsForVoter(ExtCore_SqlParm sqlparmVoterId)
			{
			base.Where(VoterId, "=", sqlparmVoterId);
			base.SetOrder(EventTicketId);
			base.SetSqlSelect();
			return (strSql);
			}

		//
		////////////////////////////////////////////////////////////////////////////////
		// Table description
		////////////////////////////////////////////////////////////////////////////////
		public override void SetTableInfo()
			{
			TableName = "TB049098";
			TableId = 49098;
			ViewName = "viewEventTicket";
			DisplayName = "Event Ticket";
			SymbolicName = "EventTicket";
			TriggersSupplied = true;
			base.SqlInitialize();
			}


		} // end of class
	}
