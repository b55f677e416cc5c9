/*
 * Wraps the job queue status table in the shared table-extension base with typed access to its
 * context and table. Its only behaviour is registering the JobQueueStatusId link, which the
 * constructor does once per extension.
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
	// TrlDesk_Int_SqlTableExtension_JobQueueStatus
	//================================================================================================
	public class TrlDesk_Int_SqlTableExtension_JobQueueStatus : ExtCore_SqlTableExtension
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
		public TrlDesk_Int_SqlTableExtension_JobQueueStatus ( TrlCore_Context context , TrlCore_SqlTable_JobQueueStatus sqljobqueuestatus ) : base ( context , sqljobqueuestatus )
		{
			// The override reads the table through the sqlimportjobqueuestatus cast, so it runs in
			// the body, after the base constructor has received the table.
			RegisterLinks ( ) ;
		}
		//============================================================================================
		// properties
		//============================================================================================
		public TrlCore_SqlTable_JobQueueStatus sqlimportjobqueuestatus
		{
			get
			{
				// Returns the status table passed to the constructor, cast from the base's
				// sqltable member.
				return ( TrlCore_SqlTable_JobQueueStatus ) sqltable ;
			}
		}
		//============================================================================================
		// RegisterLinks method
		//============================================================================================
		public override void RegisterLinks ( )
		{
			// Registers the link for the status id column of this table.
			sqlimportjobqueuestatus.JobQueueStatusId.RegisterLink ( ) ;
		}
		//============================================================================================
		// done
		//============================================================================================
	} ;
}
