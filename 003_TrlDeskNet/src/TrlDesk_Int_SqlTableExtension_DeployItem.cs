/*
 * Binds a TrlCore_SqlTable_DeployItem table to the shared table-extension base with typed access
 * to its context and table. Every hook is empty: GetSearch yields null, OpenExisting returns at
 * once, and RegisterLinks adds nothing, even though the constructor calls it. The
 * sqldemoparticipant property returns the deploy item table cast from the base's sqltable.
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
	// TrlDesk_Int_SqlTableExtension_DeployItem
	//================================================================================================
	public class TrlDesk_Int_SqlTableExtension_DeployItem : ExtCore_SqlTableExtension
	{
		//============================================================================================
		// properties
		//============================================================================================
		public TrlCore_Context context
		{
			get
			{
				// Casts the base context back to TrlCore_Context. The cast throws
				// InvalidCastException if the base holds any other type, so the constructor
				// parameter type matters.
				return ( TrlCore_Context ) base.context ;
			}
		}
		//============================================================================================
		// constructor
		//============================================================================================
		public TrlDesk_Int_SqlTableExtension_DeployItem ( TrlCore_Context context , TrlCore_SqlTable_DeployItem sqldeployitem ) : base ( context , sqldeployitem )
		{
			// The empty override below runs here, after the base constructor has received
			// sqldeployitem.
			RegisterLinks ( ) ;
		}
		//============================================================================================
		// properties
		//============================================================================================
		public TrlCore_SqlTable_DeployItem sqldemoparticipant
		{
			get
			{
				// Returns the table given to the constructor, cast from the base's general
				// sqltable member.
				return ( TrlCore_SqlTable_DeployItem ) sqltable ;
			}
		}
		//============================================================================================
		// GetSearch method
		//============================================================================================
		public override object GetSearch ( )
		{
			// With no search object for deploy items, callers receive null.
			return null ;
		}
		//============================================================================================
		// OpenExisting method
		//============================================================================================
		public override void OpenExisting ( int intRow , int intId )
		{
			// Ignores both the view row and the record id and returns without opening anything.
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
