/*
 * Loads voter history for every row of a voter table in batches of 500 contact ids. Each batch
 * becomes an IN list joined by AND to the given election condition, stored in strWhere and passed
 * to SqlLoad. A compact progress display advances one step per batch and can cancel between
 * batches, which returns false, while a full run returns true.
 */
using System.Text ;
using ExtCore ;
using ExtDeskNet ;
using TrlCore ;

namespace TrlDeskNet
{
	//=====================================================================================================
	// TrlDesk_SqlTableExtensionMethods_VoterHistory
	//=====================================================================================================
	public static class TrlDesk_SqlTableExtensionMethods_VoterHistory
	{
		//=========================================================================================
		// LoadRowsForVoters method
		//=========================================================================================
		public static bool LoadRowsForVoters ( this TrlCore_SqlTable_VoterHistory sqlvoterhistory , ExtCore_SqlConn sqlconn , TrlCore_SqlTable_Voter sqlvoter , string strwhereElection )
		{
			TrlCore_Context context = sqlvoterhistory.context ;
			StringBuilder sb = new StringBuilder ( ) ;
			int iCounter = 0 ;
			//
			ExtDesk_Compact_Progress cp = new ExtDesk_Compact_Progress ( context , null , sqlvoter.dtable.Rows.Count ) ;
			cp.Launch ( ) ;
			// The bar's maximum is the voter row count, and each batch moves it by 500, matching
			// the batch size.
			cp.progressbar.Step = 500 ;
			cp.SetText ( "Voter history for 0 of " + sqlvoter.dtable.Rows.Count.ToString ( ) + " " + context.global.VoterTitlePlural.ToLower ( ) + " loaded.") ;
			//
			try
			{
				sb.Append ( "CL042799" ) ;
				sb.Append ( " IN (" ) ;
				// Walks dtable.Rows through GetData, so every row of the table is included, not
				// only the rows of a view.
				for ( int i = 0 ; i < sqlvoter.dtable.Rows.Count ; i++ )
				{
					sqlvoter.GetData ( i ) ;
					// A full batch is sent before the current id is appended. With 1200 voters,
					// the loads cover rows 0-499 at i = 500, rows 500-999 at i = 1000, and the
					// last 200 after the loop.
					if ( iCounter == 500 )
					{
						sb.Append ( ")" ) ;
						sqlvoterhistory.strWhere = ExtCore_SqlTable.StringFromAnd ( context , strwhereElection , sb.ToString ( ) ) ;
						sqlvoterhistory.SqlLoad ( sqlconn ) ;
						//
						sb = new StringBuilder ( ) ;
						sb.Append ( "CL042799" ) ;
						sb.Append ( " IN (" ) ;
						iCounter = 0 ;
						//
						if ( cp.Cancel )
							return false ;
						// Cancel is checked only after a batch has loaded, and the finally block
						// closes the progress display on that early return too.
						cp.Step ( ) ;
						//
						cp.SetText ( "Voter history for " + i.ToString ( ) + " of " + sqlvoter.dtable.Rows.Count.ToString ( ) + " " + context.global.VoterTitlePlural.ToLower ( ) + " loaded.") ;
					}
					if ( iCounter != 0 )
						sb.Append ( "," ) ;
					sb.Append ( sqlvoter.ContactId.Data.ToString ( ) ) ;
					iCounter++ ;
				} ;
				// Closes the final, possibly partial batch, which is loaded even when it holds
				// fewer than 500 ids.
				sb.Append ( ")" ) ;
				//
				sqlvoterhistory.strWhere = ExtCore_SqlTable.StringFromAnd ( context , strwhereElection , sb.ToString ( ) ) ;
				sqlvoterhistory.SqlLoad ( sqlconn ) ;
			}
			finally
			{
				cp.Close ( ) ;
			}
			return true ;
		}
	}

}
