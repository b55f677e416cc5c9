/*
 * Attaches desktop behaviour to the job queue table. GetSearch hands out a search object bound to
 * this table, and OpenExisting moves the root table to a view row and shows a modal card for one
 * record. The constructor registers the JobQueueId link, and the typed properties cast the base
 * context and table back to their Trl types.
 */
using System.Windows.Forms;
using TrlCore ;
using ExtCore ;
using ExtDeskNet ;
//
// int = internal to this library
//
namespace TrlDeskNet
{
	//================================================================================================
	// TrlDesk_Int_SqlTableExtension_JobQueue
	//================================================================================================
	public class TrlDesk_Int_SqlTableExtension_JobQueue : ExtCore_SqlTableExtension
	{
		//============================================================================================
		// properties
		//============================================================================================
		public TrlCore_Context context
		{
			get
			{
				// An explicit cast, which throws InvalidCastException if the base context is not a
				// TrlCore_Context.
				return ( TrlCore_Context ) base.context ;
			}
		}
		//============================================================================================
		// constructor
		//============================================================================================
		public TrlDesk_Int_SqlTableExtension_JobQueue ( TrlCore_Context context , TrlCore_SqlTable_JobQueue sqljobqueue ) : base ( context , sqljobqueue )
		{
			// RegisterLinks reads the table through the sqljobqueue cast, so it is called here in
			// the body, after the base constructor has been handed the table.
			RegisterLinks ( ) ;
		}
		//============================================================================================
		// properties
		//============================================================================================
		public TrlCore_SqlTable_JobQueue sqljobqueue
		{
			get
			{
				return ( TrlCore_SqlTable_JobQueue ) sqltable ;
			}
		}
		//============================================================================================
		// GetSearch method
		//============================================================================================
		public override object GetSearch ( )
		{
			TrlDesk_Search_JobQueue search = new TrlDesk_Search_JobQueue ( context ) ;
			// The search is bound to this extension's job queue table instance.
			search.sqljobqueue = sqljobqueue ;
			return search ;
		}
		//============================================================================================
		// OpenExisting method
		//============================================================================================
		public override void OpenExisting ( int intRow , int intId )
		{
			// Navigation happens on the root table found from this one. It is moved to view row
			// intRow before the dialog opens, and its owning form becomes the card's owner.
			ExtCore_SqlTable sqltablefound = sqljobqueue.FindRootSqlTable ( ) ;
			sqltablefound.GetDataThruView ( intRow ) ;
			TrlDesk_Int_Card_JobQueue card = new TrlDesk_Int_Card_JobQueue ( context , sqltablefound.panelformOwner_Actual ) ;
			// The caller table and record id are set before the launch, because the card is only
			// shown by LaunchAsModalDialog.
			card.sqljobqueueCaller = sqljobqueue ;
			card.RecordID = intId ;
			card.LaunchAsModalDialog ( ) ;
			// LaunchAsModalDialog returns when the dialog closes, and the card's resources are
			// released only after that.
			card.FreeResources ( ) ;
		}
		//============================================================================================
		// RegisterLinks method
		//============================================================================================
		public override void RegisterLinks ( )
		{
			// Registers the link for the JobQueueId column of this table.
			sqljobqueue.JobQueueId.RegisterLink ( ) ;
		}
		//============================================================================================
		// done
		//============================================================================================
	} ;

}
