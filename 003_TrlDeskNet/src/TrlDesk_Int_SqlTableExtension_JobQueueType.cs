/*
 * Wraps the job queue type table in the shared table-extension base, exposing its context and
 * table with their Trl types. The constructor registers the JobQueueTypeId link, which is the only
 * behaviour it adds.
 */
using TrlCore ;
using ExtCore ;
using ExtDeskNet ;
//
// int = internal to this library
//
namespace TrlDeskNet
{
	//================================================================================================
	// TrlDesk_Int_SqlTableExtension_JobQueueType
	//================================================================================================
	public class TrlDesk_Int_SqlTableExtension_JobQueueType : ExtCore_SqlTableExtension
	{
		//============================================================================================
		// properties
		//============================================================================================
		public TrlCore_Context context
		{
			get
			{
				// Casts the base context to TrlCore_Context, throwing InvalidCastException if it
				// is another type.
				return ( TrlCore_Context ) base.context ;
			}
		}
		//============================================================================================
		// constructor
		//============================================================================================
		public TrlDesk_Int_SqlTableExtension_JobQueueType ( TrlCore_Context context , TrlCore_SqlTable_JobQueueType sqljobqueuetype ) : base ( context , sqljobqueuetype )
		{
			// Runs after the base constructor, so the sqljobqueuetype cast inside RegisterLinks
			// already sees the table.
			RegisterLinks ( ) ;
		}
		//============================================================================================
		// properties
		//============================================================================================
		public TrlCore_SqlTable_JobQueueType sqljobqueuetype
		{
			get
			{
				// Returns the type table passed to the constructor, cast from the base's sqltable
				// member.
				return ( TrlCore_SqlTable_JobQueueType ) sqltable ;
			}
		}
		//============================================================================================
		// RegisterLinks method
		//============================================================================================
		public override void RegisterLinks ( )
		{
			// Registers the link for the type id column of this table.
			sqljobqueuetype.JobQueueTypeId.RegisterLink ( ) ;
		}
		//============================================================================================
		// done
		//============================================================================================
	} ;

}
