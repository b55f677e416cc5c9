using System.Data;
using ExtCore;

namespace TrlCore
{
	/// <summary>Merge one address into another.</summary>
	///
	/// <remarks>
	/// Merge one address into another.
	/// One address is dropped, and any references to that address is directed to the remaining address.
	/// Assumes
	/// * no addresses are used by more than one contribution
	///   this is not true: an order to two people could ship to the same address
	/// * no addresses are used by more than one household
	///   this is not true: e.g. a contact's address could be where one postcard was mailed
	/// * triggers are present.  (can be adjusted at runtime)
	///
	/// </remarks>

#pragma warning disable IDE1006

	public class				TrlCore_AddressMerge
	{
		public TrlCore_Context		context;
		public bool					MergeOnlyIfDataEqual;

		public TrlCore_SqlTable_Address
									sqladdressDest;
		public TrlCore_SqlTable_Address
									sqladdressFrom;
		public TrlCore_SqlTable_Contribution		
									sqlcontribution;
		public TrlCore_SqlTable_ListAddress
									sqllistaddressDest;
		public TrlCore_SqlTable_ListAddress
									sqllistaddressFrom;
		public TrlCore_SqlTable_ListVoter
									sqllistvoterDest;
		public TrlCore_SqlTable_ListVoter
									sqllistvoterFrom;
		public TrlCore_SqlTable_Order
									sqlorder;
		public TrlCore_SqlTable_Voter
									sqlvoterfrom;
		public TrlCore_SqlTable_VoterLawnSign	
									sqlvoterlawnsign;
		public TrlCore_SqlTable_VoterAddress
									sqlvoteraddressDest;
		public TrlCore_SqlTable_VoterAddress
									sqlvoteraddressFrom;

		public bool					Assumption_UsesCanvassing		= true;
		public bool					Assumption_UsesContributions	= true;
		public bool					Assumption_UsesLawnSigns		= true;
		public bool					Assumption_TriggersPresent		= true;
		public bool					Assumption_UsesEvents			= true;

		public						TrlCore_AddressMerge
											( TrlCore_Context context )
		{
			this.context = context;
		}

		/// <summary>IsAddressDataEqual</summary>
		///
		/// <remarks>
		/// This function was developed in context of merging two addresses which
		/// where nearly equal, but in most cases, different data because someone
		/// was misspelling a peoples name or something.  This function
		/// 		- only compares address tables, it does not look at voters,
		///		  emails, listings, or anything else
		///		- compares all string columns of the address, except a few excluded columns
		/// </remarks>

		public bool					IsAddressDataEqual
											()
		{
			ExtCore_DescString 	dstrdest;
			ExtCore_DescString 	dstrsrc;

			foreach ( ExtCore_DescObj descobjdest in sqladdressDest.SelectList )
			{
				switch ( descobjdest.ColumnId )
				{
					case 44700:
					case 44701:
					case 44702:
					case 44706:
					case 44707:
					case 44708:
					case 44709:
						break;

					default:
						if ( descobjdest is ExtCore_DescString )
						{
							ExtCore_DescObj
									descobjsrc
										= sqladdressFrom.FindColumnWithinSelectedList
												( descobjdest.ColumnId );
							if ( descobjsrc == null ) 
								throw new ExtCore_Exception
									( ""
										+ "Descriptor " + descobjdest.DebugName
										+ " not found in source selection list" );

							dstrdest = (ExtCore_DescString) descobjdest;
							dstrsrc = (ExtCore_DescString) descobjsrc;
							if ( dstrdest.Text != dstrsrc.Text )
							{
								return false;
							}
						}
						break;
				}
			}

			return true;
		}

		public void					Merge
											( ExtCore_SqlConn sqlconn )
		{
			/// <remarks>
			/// Voter
			/// </remarks>
			Merge_VoterAddress
				( sqlconn );

			if ( Assumption_UsesContributions )
				Merge_Contribution
					( sqlconn ); 

			if ( Assumption_UsesEvents )
				Merge_Order
					( sqlconn ); 

			if ( Assumption_UsesCanvassing )
				Merge_ListAddressAndVoter
					( sqlconn );

			if ( Assumption_UsesLawnSigns )
				Merge_LawnSigns
					( sqlconn );

			Merge_Address
				( sqlconn );
		}

		public void					Merge_Address
											( ExtCore_SqlConn sqlconn )
		{
			ExtCore_DescString	descstrdest;
			ExtCore_DescString	descstrsrc;

			ExtCore_DescDecimal	descdecimaldest;
			ExtCore_DescDecimal	descdecimalsrc;

			ExtCore_DescInteger	descintdest;
			ExtCore_DescInteger	descintsrc;

			bool				flagUpdate = false;

			foreach ( ExtCore_DescObj	descobjdest in sqladdressDest.SelectList )
			{
				switch ( descobjdest.ColumnId )
				{
					case 44700:
					case 44701:
					case 44702:
					case 44706:
					case 44707:
					case 44708:
					case 44709:
						break;

					default:

						if ( descobjdest is ExtCore_DescString )
						{
							ExtCore_DescObj
									descobjsrc
										= sqladdressFrom.FindColumnWithinSelectedList
												( descobjdest.ColumnId );
							if ( descobjsrc == null ) 
								throw new ExtCore_Exception
									( ""
										+ "Descriptor " + descobjdest.DebugName
										+ " not found in source selection list" );

							descstrdest = (ExtCore_DescString) descobjdest;
							descstrsrc = (ExtCore_DescString) descobjsrc;
							if ( descstrdest.Text == "" )
								descstrdest.AssignIfDifferent
									( (ExtCore_DescString) descstrsrc, ref flagUpdate );
						}
						else if ( descobjdest is ExtCore_DescDecimal )
						{
							ExtCore_DescObj
									descobjsrc = sqladdressFrom.FindColumnWithinSelectedList
								( descobjdest.ColumnId );
							if ( descobjsrc == null ) 
								throw new ExtCore_Exception
									( ""
										+ "Descriptor " + descobjdest.DebugName
										+ " not found in source selection list" );

							descdecimaldest = (ExtCore_DescDecimal) descobjdest;
							descdecimalsrc = (ExtCore_DescDecimal) descobjsrc;
							if ( descdecimaldest.Data == 0 )
								descdecimaldest.AssignIfDifferent
									( (ExtCore_DescDecimal) descdecimalsrc, ref flagUpdate);
						}
						else if ( descobjdest is ExtCore_DescInteger )
						{
							ExtCore_DescObj
									descobjsrc = sqladdressFrom.FindColumnWithinSelectedList
								( descobjdest.ColumnId );
							if ( descobjsrc == null ) 
								throw new ExtCore_Exception
									( ""
										+ "Descriptor " + descobjdest.DebugName
										+ " not found in source selection list" );

							descintdest = (ExtCore_DescInteger) descobjdest;
							descintsrc = (ExtCore_DescInteger) descobjsrc;
							if ( descintdest.Data == 0 )
								descintdest.AssignIfDifferent
									( (ExtCore_DescInteger) descintsrc, ref flagUpdate);
						}
						break;
				}
			}

			if ( flagUpdate )
				sqladdressDest.SqlUpdate
					( sqlconn, sqladdressDest.AddressId.Data );

			TrlCore_Util.OutputConsoleStringToTextFile_MarkOnly
				( context
					, "addressID->  " + sqladdressFrom.AddressId.Data
					, ExtCore_Debug.GetSourceLoc
						( "Merge_Address" ) );

			sqladdressFrom.SqlDelete
				( sqlconn, sqladdressFrom.AddressId.Data );
		}

		public bool					Merge_ById
											( ExtCore_SqlConn sqlconn
											, int intAddressId, int intAddressFromId )
		{
			bool	flagBeginTran = false;

			if ( intAddressId == 0 )
				throw new ExtCore_Exception ( "dest address id = 0" );
			if ( intAddressFromId == 0 )
				throw new ExtCore_Exception ( "from address id = 0" );
			if ( intAddressId == intAddressFromId )
				throw new ExtCore_Exception ( "dest and from addresses are identical" );

			//	read up the table
			//
			Read
				( sqlconn, intAddressId, intAddressFromId );

			//	check to merge only valid data
			//
			if ( sqladdressFrom.dtable.Rows.Count != 1 )
				return false;
			if ( sqladdressDest.dtable.Rows.Count != 1  )
				return false;

			if ( MergeOnlyIfDataEqual )
				if ( !IsAddressDataEqual () )
					return false ;

			if ( sqlconn == null )
			{
				if ( Assumption_TriggersPresent )
				{
					string s = "Merge address: "
						+ sqladdressDest.GetDescription ()
						+ " <-- " + sqladdressFrom.GetDescription ();
					sqladdressDest.BeginAuditTran
						( ref sqlconn
							, 44697
							, intAddressId
							, s );
				}
				else
					sqladdressDest.BeginTran
						( ref sqlconn );

				flagBeginTran = true;
			}

			/// <remarks>
			/// I guess merge assumes transaction is sitting there, so this call
			/// behaves stupidly if not in transaction.  I am going to put the
			/// code in here to fix up there
			/// </remarks>
			else if ( sqlconn.ConnectionType
					== SqlConnectionType.Primary 
				&& !sqlconn.TransactionActive )
			{
				if ( Assumption_TriggersPresent )
				{
					string s = "Merge address: "
						+ sqladdressDest.GetDescription ()
						+ " <-- " + sqladdressFrom.GetDescription ();
					sqladdressDest.BeginAuditTran
						( sqlconn
							, 44697
							, intAddressId
							, s );
				}
				else
					sqladdressDest.BeginTran ( sqlconn );

				flagBeginTran = true;
			}

			//	merge them
			//
			Merge
				( sqlconn );

			//	write out merged table
			//
			if ( flagBeginTran )
				if ( sqlconn.ConnectionType
						== SqlConnectionType.Primary )
					if ( Assumption_TriggersPresent )
						sqladdressDest.CommitAuditTran ( sqlconn );
					else
						sqladdressDest.CommitTran ( sqlconn );
				else
					if ( Assumption_TriggersPresent )
						sqladdressDest.CommitAuditTran ( ref sqlconn );
					else
						sqladdressDest.CommitTran ( ref sqlconn );

			return true;
		}

		public void					Merge_Contribution
											( ExtCore_SqlConn sqlconn )
		{
			for ( int i = 0; i < sqlcontribution.dtable.Rows.Count; ++ i )
			{
				sqlcontribution.GetData ( i );

				if ( sqlcontribution.BillToAddressId.Data
						== sqladdressFrom.AddressId.Data)
					sqlcontribution.BillToAddressId.Data
						= sqladdressDest.AddressId.Data;
				if ( sqlcontribution.ShipToAddressId.Data
						== sqladdressFrom.AddressId.Data)
					sqlcontribution.ShipToAddressId.Data
						= sqladdressDest.AddressId.Data;

				sqlcontribution.SqlUpdate
					( sqlconn, sqlcontribution.ContributionId.Data );
			}
		}

		public void					Merge_ListAddress
											( ExtCore_SqlConn sqlconn )
		{
			for ( int i = 0; i < sqllistaddressFrom.dtable.Rows.Count; ++ i )
			{
				sqllistaddressFrom.GetData ( i );

				sqllistaddressDest.FindRow
					( sqllistaddressDest.ListHeaderId
					, sqllistaddressFrom.ListHeaderId.Data
					, sqllistaddressDest.AddressId
					, sqladdressDest.AddressId.Data );

				if ( sqllistaddressDest.drow == null )
				{
					sqllistaddressFrom.AddressId.Data
						= sqladdressDest.AddressId.Data;
					sqllistaddressFrom.SqlUpdate
						( sqlconn, sqllistaddressFrom.ListAddressId.Data );
				}
				else
				{
					sqllistaddressFrom.SqlDelete
						( sqlconn, sqllistaddressFrom.ListAddressId.Data );
				}
			}
		}

		public void					Merge_ListAddressAndVoter
											( ExtCore_SqlConn sqlconn )
		{
			//	ook .. whats going on here:
			//	if an address is on a list twice, and we delete one out,
			//	then when voters have their listaddressid nulled out,
			//	they get imported.
			//
			//	so for multiple instances of listaddressid, all of the records
			//	which would disappear post-merge, must have their listaddressid
			//	nulled out in a separate step
			//
			int i;
			for ( i = 0; i < sqllistvoterFrom.dtable.Rows.Count; ++ i )
			{
				sqllistvoterFrom.GetData ( i );
				sqllistvoterFrom.AddressId.NullValue = true;
				sqllistvoterFrom.SqlUpdate
					( sqlconn, sqllistvoterFrom.ListVoterId.Data);
			}

			for ( i = 0; i < sqllistaddressFrom.dtable.Rows.Count; ++ i )
			{
				sqllistaddressFrom.GetData ( i );

				sqllistaddressDest.FindRow
					( sqllistaddressDest.ListHeaderId
					, sqllistaddressFrom.ListHeaderId.Data
					, sqllistaddressDest.AddressId
					, sqladdressDest.AddressId.Data );

				if ( sqllistaddressDest.drow == null )
				{
					sqllistaddressFrom.AddressId.Data
						= sqladdressDest.AddressId.Data;
					sqllistaddressFrom.SqlUpdate
						( sqlconn, sqllistaddressFrom.ListAddressId.Data );
				}
				else
				{
					sqllistaddressFrom.SqlDelete
						( sqlconn, sqllistaddressFrom.ListAddressId.Data );
				}
			}

			//	and now for the final part:
			//	once we have cleared bunch of listaddresses out of the listvoter table,
			//	we can change the listvoter table
			//
			for ( i = 0; i < sqllistvoterFrom.dtable.Rows.Count; ++ i )
			{
				sqllistvoterFrom.GetData ( i );
				sqllistvoterFrom.AddressId.Data = sqladdressDest.AddressId.Data;
				sqllistvoterFrom.SqlUpdate ( sqlconn, sqllistvoterFrom.ListVoterId.Data );
			}
		}

		public void					Merge_ListVoter
											( ExtCore_SqlConn sqlconn )
		{
			for ( int i = 0; i < sqllistvoterFrom.dtable.Rows.Count; ++ i )
			{
				sqllistvoterFrom.GetData ( i );
				sqllistvoterFrom.AddressId.Data = sqladdressDest.AddressId.Data;
				sqllistvoterFrom.SqlUpdate
					( sqlconn, sqllistvoterFrom.ListVoterId.Data );
			}
		}

		public void					Merge_Order
											( ExtCore_SqlConn sqlconn )
		{
			for ( int i = 0; i < sqlorder.dtable.Rows.Count; ++ i )
			{
				sqlorder.GetData ( i );

				if ( sqlorder.AddressBillingId.Data
						== sqladdressFrom.AddressId.Data)
					sqlorder.AddressBillingId.Data
						= sqladdressDest.AddressId.Data;
				if ( sqlorder.AddressShippingId.Data
						== sqladdressFrom.AddressId.Data)
					sqlorder.AddressShippingId.Data
						= sqladdressDest.AddressId.Data;

				sqlorder.SqlUpdate
					( sqlconn, sqlorder.OrderId.Data );
			}
		}

		public void					Merge_VoterAddress
										( ExtCore_SqlConn sqlconn )
		{
			//	list the addresses we're going from
			//	
			for ( int i = 0; i < sqlvoteraddressFrom.dtable.Rows.Count; ++ i )
			{
				sqlvoteraddressFrom.GetData ( i );
				sqlvoteraddressDest.FindRow
					( sqlvoteraddressDest.ContactId
					, sqlvoteraddressFrom.ContactId.Data );

				bool	flagUpdate;

				if ( sqlvoteraddressDest.drow == null )
				{
					sqlvoteraddressFrom.AddressId.Data
						= sqladdressDest.AddressId.Data;
					sqlvoteraddressFrom.SqlUpdate
						( sqlconn, sqlvoteraddressFrom.ContactAddressId.Data );
				}
				else
				{
					//	combine the voter address flags into the remaining row
					//	
					flagUpdate = false;

					if ( sqlvoteraddressFrom.Flag_DefaultDisplay.Data )
					{
						sqlvoteraddressDest.Flag_DefaultDisplay.Data = true;
						flagUpdate = true;
					}
					if ( sqlvoteraddressFrom.Flag_Mailing.Data )
					{
						sqlvoteraddressDest.Flag_Mailing.Data = true;
						flagUpdate = true;
					}
					if ( sqlvoteraddressFrom.Flag_Registration.Data )
					{
						sqlvoteraddressDest.Flag_Registration.Data = true;
						flagUpdate = true;
					}

					if ( sqlvoteraddressFrom.Flag_MainHome.Data )
					{
						sqlvoteraddressDest.Flag_MainHome.Data = true;
						if ( sqlvoteraddressDest.Flag_OtherHome.Data )
							sqlvoteraddressDest.Flag_OtherHome.Data = false;
						flagUpdate = true;
					}
					if ( sqlvoteraddressFrom.Flag_MainWork.Data )
					{
						sqlvoteraddressDest.Flag_MainWork.Data = true;
						if ( sqlvoteraddressDest.Flag_OtherWork.Data )
							sqlvoteraddressDest.Flag_OtherWork.Data = false;
						flagUpdate = true;
					}

					if ( flagUpdate )
					{
						if ( !sqlvoteraddressFrom.Flag_Former.Data )
							sqlvoteraddressDest.Flag_Former.AssignIfDifferent ( false );
						sqlvoteraddressDest.SqlUpdate
							( sqlconn, sqlvoteraddressDest.ContactAddressId.Data );
					}

					//	remove the old voteraddress row
					//
					sqlvoteraddressFrom.SqlDelete
						( sqlconn, sqlvoteraddressFrom.ContactAddressId.Data );
				}

				//	this operation may change the contact table
				//	if has already been read up by the query at the beginning
				//	of this function.  so instead of updating the contact
				//	table, we'll just change sqlvoterFrom
				//
				flagUpdate = false;
				if ( sqlvoterfrom.AddressDefaultDisplayId.Data
						== sqladdressFrom.AddressId.Data )
				{
					sqlvoterfrom.AddressDefaultDisplayId.Data
						= sqladdressDest.AddressId.Data;
					flagUpdate = true;
				}
				if ( sqlvoterfrom.AddressMailingId.Data
						== sqladdressFrom.AddressId.Data )
				{
					sqlvoterfrom.AddressMailingId.Data
						= sqladdressDest.AddressId.Data;
					flagUpdate = true;
				}
				if ( sqlvoterfrom.AddressMainHomeId.Data
						== sqladdressFrom.AddressId.Data )
				{
					sqlvoterfrom.AddressMainHomeId.Data
						= sqladdressDest.AddressId.Data;
					flagUpdate = true;
				}
				if ( sqlvoterfrom.AddressMainWorkId.Data
						== sqladdressFrom.AddressId.Data )
				{
					sqlvoterfrom.AddressMainWorkId.Data
						= sqladdressDest.AddressId.Data;
					flagUpdate = true;
				}
				if ( sqlvoterfrom.AddressRegistrationId.Data
						== sqladdressFrom.AddressId.Data )
				{
					sqlvoterfrom.AddressRegistrationId.Data
						= sqladdressDest.AddressId.Data;
					flagUpdate = true;
				}

				if ( flagUpdate )
					sqlvoterfrom.SqlUpdate
						( sqlconn, sqlvoterfrom.ContactId.Data ); 
			}
		}

		public void					Merge_LawnSigns
										( ExtCore_SqlConn sqlconn )
		{
			for ( int i = 0; i < sqlvoterlawnsign.dtable.Rows.Count; ++ i )
			{
				sqlvoterlawnsign.GetData ( i );
				sqlvoterlawnsign.AddressId.Data = sqladdressDest.AddressId.Data;
				sqlvoterlawnsign.SqlUpdate
					( sqlconn, sqlvoterlawnsign.SignId.Data );
			}
		}
		/// <summary>
		/// initializes the tables to read from database
		/// </summary>

		public void					PrepareTables ()
		{
			/// <remarks>
			/// prepare the tables
			/// </remarks>
			sqladdressDest = new TrlCore_SqlTable_Address ( context	);
			sqladdressFrom = new TrlCore_SqlTable_Address ( context	);

			sqlvoteraddressDest	= new TrlCore_SqlTable_VoterAddress
															( context	);
			sqlvoteraddressFrom	= new TrlCore_SqlTable_VoterAddress
															( context	);

			if ( Assumption_UsesCanvassing )
			{
				sqllistaddressDest = new TrlCore_SqlTable_ListAddress
															( context	);
				sqllistaddressFrom = new TrlCore_SqlTable_ListAddress
															( context	);

				sqllistvoterDest = new TrlCore_SqlTable_ListVoter
															( context	);
				sqllistvoterFrom = new TrlCore_SqlTable_ListVoter
															( context	);
			}

			sqlvoterfrom		=  sqlvoteraddressFrom.Join_Voter ();

			sqladdressDest.SelectAll	();
			sqladdressFrom.SelectAll	();

			//
			//	voteraddress table
			//
			
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.AddressId );
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.Flag_DefaultDisplay );
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.Flag_Former );
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.Flag_Mailing );
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.Flag_MainHome );
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.Flag_MainWork );
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.Flag_OtherHome );
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.Flag_OtherWork );
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.Flag_Registration );
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.ContactAddressId );
			sqlvoteraddressDest.SelectColumn
				( sqlvoteraddressDest.ContactId );

			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.AddressId );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.Flag_DefaultDisplay );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.Flag_Former );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.Flag_Mailing );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.Flag_MainHome );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.Flag_MainWork );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.Flag_OtherHome );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.Flag_OtherWork );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.Flag_Registration );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.ContactAddressId );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoteraddressFrom.ContactId );

			//	listaddress and listvoter
			//
			if ( Assumption_UsesCanvassing )
			{
				sqllistaddressDest.SelectColumn
					( sqllistaddressDest.ListAddressId );
				sqllistaddressDest.SelectColumn
					( sqllistaddressDest.ListHeaderId );
				sqllistaddressDest.SelectColumn
					( sqllistaddressDest.AddressId );

				sqllistaddressFrom.SelectColumn
					( sqllistaddressFrom.ListAddressId );
				sqllistaddressFrom.SelectColumn
					( sqllistaddressFrom.ListHeaderId );
				sqllistaddressFrom.SelectColumn
					( sqllistaddressFrom.AddressId );

				sqllistvoterDest.SelectColumn
					( sqllistvoterDest.ListVoterId );
				sqllistvoterDest.SelectColumn
					( sqllistvoterDest.AddressId );

				sqllistvoterFrom.SelectColumn
					( sqllistvoterFrom.ListVoterId );
				sqllistvoterFrom.SelectColumn
					( sqllistvoterFrom.AddressId );
			}

			sqlvoteraddressFrom.SelectColumn
				( sqlvoterfrom.ContactId );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoterfrom.AddressDefaultDisplayId );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoterfrom.AddressMailingId );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoterfrom.AddressMainHomeId );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoterfrom.AddressMainWorkId );
			sqlvoteraddressFrom.SelectColumn
				( sqlvoterfrom.AddressRegistrationId );

			//	USES contributions ...
			//
			if ( Assumption_UsesContributions )
			{
				sqlcontribution = new TrlCore_SqlTable_Contribution ( context );
				sqlcontribution.SelectColumn
					( sqlcontribution.ContributionId );
				sqlcontribution.SelectColumn
					( sqlcontribution.BillToAddressId);
				sqlcontribution.SelectColumn
					( sqlcontribution.ShipToAddressId);
			}

			//	Uses events ...
			//
			if ( Assumption_UsesEvents )
			{
				sqlorder = new TrlCore_SqlTable_Order ( context );
				sqlorder.SelectColumn
					( sqlorder.OrderId);
				sqlorder.SelectColumn
					( sqlorder.AddressBillingId);
				sqlorder.SelectColumn
					( sqlorder.AddressShippingId );
			}

			if ( Assumption_UsesLawnSigns )
			{
				sqlvoterlawnsign	= new TrlCore_SqlTable_VoterLawnSign
																( context );
				sqlvoterlawnsign.SelectColumn
					(	sqlvoterlawnsign.SignId );
				sqlvoterlawnsign.SelectColumn
					(	sqlvoterlawnsign.AddressId );
			}
		}

		/// <summary>
		/// reads the specified addresses
		/// </summary>
		///
		/// <param name="intDestAddressId">
		/// address id of destination address
		/// </param>
		///
		/// <param name="intAddressFromId">
		/// address id of source address
		/// </param>

		public void					Read
											( ExtCore_SqlConn sqlconn
											, int intDestAddressId, int intAddressFromId )
		{
			/// <remarks>
			/// wait until the first Read to prepare these things,
			/// so they get read up in the long first query
			/// </remarks>
			if ( sqladdressDest == null )
				PrepareTables ();

			//	read them up
			//
			ExtCore_SqlGroupRead	sqlgroupread = new ExtCore_SqlGroupRead
															( context );
			ExtCore_SqlParm			sqlparm_addressid;
			ExtCore_SqlParm			sqlparm_address_2id;

			sqlparm_addressid = sqlgroupread.AddParm_Integer
				( intDestAddressId );
			sqlparm_address_2id = sqlgroupread.AddParm_Integer
				( intAddressFromId );

			sqlgroupread.Read
				( sqladdressDest
				, sqladdressDest.SelectID_New
						( sqlparm_addressid ) );
			sqlgroupread.Read
				( sqladdressFrom
				, sqladdressFrom.SelectID_New
						( sqlparm_address_2id ) );

			//	read written lists
			//
			sqlgroupread.Read
				(	sqlvoteraddressDest
				,	sqlvoteraddressDest.SelectRowsForAddress
												( sqlparm_addressid ) );
			sqlgroupread.Read
				(	sqlvoteraddressFrom
				,	sqlvoteraddressFrom.SelectRowsForAddress
												( sqlparm_address_2id ) );

			if ( Assumption_UsesContributions )
				sqlgroupread.Read
					(	sqlcontribution
					,	sqlcontribution.SelectRowsForAddress
											( sqlparm_address_2id ) );

			if ( Assumption_UsesEvents )
				sqlgroupread.Read
					(	sqlorder
					,	sqlorder.SelectRowsForAddress
											( sqlparm_address_2id ) );

			//	read canvassing lists
			//
			if ( Assumption_UsesCanvassing )
			{
				sqlgroupread.Read
					(	sqllistaddressDest
					,	sqllistaddressDest.SelectRowsForAddress
													( sqlparm_addressid ) );
				sqlgroupread.Read
					(	sqllistaddressFrom
					,	sqllistaddressFrom.SelectRowsForAddress
													( sqlparm_address_2id ) );

				sqlgroupread.Read
					(	sqllistvoterDest
					,	sqllistvoterDest.SelectRowsForAddress
													( sqlparm_addressid ) );
				sqlgroupread.Read
					(	sqllistvoterFrom
					,	sqllistvoterFrom.SelectRowsForAddress
													( sqlparm_address_2id ) );
			}

			//	read sales of lawn signs
			//	
			if ( Assumption_UsesLawnSigns )
			{
				sqlgroupread.Read
					(	sqlvoterlawnsign
					,	sqlvoterlawnsign.SelectRowsForAddress
													( sqlparm_address_2id ) );
			}

			sqlgroupread.Send ( sqlconn );
		}

	}
}
