/*
 * Observable list that carries a context; its type parameter, named ExtCore_DataRecord, stands for
 * the element type here.
 */
using System.Collections.ObjectModel;
namespace ExtCore
{
	public class ExtCore_ObservableCollection_DataList<ExtCore_DataRecord> :
	ObservableCollection<ExtCore_DataRecord>
	{
		public ExtCore_Context context;

		public ExtCore_ObservableCollection_DataList(ExtCore_Context context)
		{
			this.context = context;
		}

		/// <summary>
		/// Lets outside code raise PropertyChanged through the protected OnPropertyChanged.
		/// </summary>
		public void FireOnPropertyChanged
		(
		System.ComponentModel.PropertyChangedEventArgs propertychangedeventargs)
		{
			OnPropertyChanged(propertychangedeventargs);
		}
	}
}
