/*
 * Binds a TrlCore_SqlTable_DeployContent table to the shared table-extension base and gives typed
 * access to its context and table. The hooks the base exposes are all inert here: there is no
 * search object, opening a row does nothing, and no links are registered. The two properties only
 * cast the stored base values back to their Trl types.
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
	// TrlDesk_Int_SqlTableExtension_DeployContent
	//================================================================================================
	public class TrlDesk_Int_SqlTableExtension_DeployContent : ExtCore_SqlTableExtension
	{
		//============================================================================================
		// properties
		//============================================================================================
		public TrlCore_Context context
		{
			get
			{
				// An explicit cast of the base context, which throws InvalidCastException if the
				// base holds a context of another type; the constructor signature only accepts a
				// TrlCore_Context.
				return ( TrlCore_Context ) base.context ;
			}
		}
		//============================================================================================
		// constructor
		//============================================================================================
		public TrlDesk_Int_SqlTableExtension_DeployContent ( TrlCore_Context context , TrlCore_SqlTable_DeployContent sqldeploycontent ) : base ( context , sqldeploycontent )
		{
			// Calls the override below, which registers nothing, so it runs once for each
			// extension after the base constructor has been handed the table.
			RegisterLinks ( ) ;
		}
		//============================================================================================
		// properties
		//============================================================================================
		public TrlCore_SqlTable_DeployContent sqldeploycontent
		{
			get
			{
				// Same cast pattern as context: the base keeps the table as its general type, and
				// this returns the typed table that was passed to the constructor.
				return ( TrlCore_SqlTable_DeployContent ) sqltable ;
			}
		}
		//============================================================================================
		// GetSearch method
		//============================================================================================
		public override object GetSearch ( )
		{
			// No search object exists for this table, so callers get null.
			return null ;
		}
		//============================================================================================
		// OpenExisting method
		//============================================================================================
		public override void OpenExisting ( int intRow , int intId )
		{
			// Opening an existing row is a no-op, and both intRow and intId are ignored.
			return ;
		}
		//============================================================================================
		// RegisterLinks method
		//============================================================================================
		public override void RegisterLinks ( )
		{
		}
		//============================================================================================
		// done
		//============================================================================================
	} ;
}
