/*
 * Wraps the job queue request table in the shared table-extension base with typed access to its
 * context and table. Unlike the sibling extensions, it overrides no hooks and its constructor
 * registers no links, so any hook behaviour comes from the base.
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
	// TrlDesk_Int_SqlTableExtension_JobQueueRequest
	//================================================================================================
	public class TrlDesk_Int_SqlTableExtension_JobQueueRequest : ExtCore_SqlTableExtension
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
		public TrlDesk_Int_SqlTableExtension_JobQueueRequest ( TrlCore_Context context , TrlCore_SqlTable_JobQueueRequest sqljobqueuerequest ) : base ( context , sqljobqueuerequest )
		{
		}
		//============================================================================================
		// properties
		//============================================================================================
		public TrlCore_SqlTable_JobQueueRequest sqlimportjobqueuerequest
		{
			get
			{
				// Returns the table given to the constructor, cast back from the base's general
				// sqltable member.
				return ( TrlCore_SqlTable_JobQueueRequest ) sqltable ;
			}
		}
		//============================================================================================
		// done
		//============================================================================================
	} ;

}
