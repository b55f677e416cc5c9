using System;
using System.Collections;



namespace ExtDeskNet
{
// Design decision -- not going to have an actually ICollection.  All the public 
//    methods are proxies to the CheckedListBoxItemCollection in the underlying CheckedListBox control.

public abstract class ExtDesk_CheckedListBoxItemCollection
{
public abstract int Add (Object objItem);
public abstract int Add (Object objItem, bool flgChecked);
public abstract void Clear ();
public abstract int GetCount ();
public object this[int Index] { get { return (GetItem (Index)); } }
public int Count { get { return (GetCount ()); } }
	public abstract object GetItem (int intIndex);
	public abstract int IndexOf (Object objItem);
	public abstract void Insert (int intIndex, object objItem);
public abstract void RemoveAt (int intIndex);


}   // end of ExtDesk_CheckedListBoxItemCollection */

}    // end of namespace ExtDeskNet */
