using System;
using System.Data;
using ExtCore;

namespace TrlCore
{
	///	<summary>Summary description for AddressLookupAppointment</summary>
	///
	///	<remarks>
	///	pattern note ... name unclear ("lookup" on second word is a clue).
	///	meant to be turned into form or list box or something like that
	///	</remarks>


#pragma warning disable IDE1006

	public class				TrlCore_AppointmentDate
	{
		public TrlCore_Context	context;
		public ExtCore_ArrayList
								AppointmentRows;
		public DateTime			AppointmentDate;

		public					TrlCore_AppointmentDate
										( TrlCore_Context context )
		{
			this.context			= context;
			AppointmentRows			= new ExtCore_ArrayList ( context );
		}

		public void				AddAppointment
										( DataRow datarow )
		{
			AppointmentRows.Add ( datarow );
		}
	}
}
