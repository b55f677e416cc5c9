/*
 * Defines the item list behind a combo box. Subclasses supply storage through the abstract
 * members. The indexer, Count and enumeration are all built on GetItem and GetCount, so those two
 * drive every read.
 */
using System;
using System.Collections;

namespace ExtDeskNet
{
   public abstract class ExtDesk_ComboBoxItemCollection : IEnumerable
   {
      public abstract void Add (object objItem);
      public abstract void AddRange (string[] strItems);
      public ExtDesk_ListBoxItem this[Int32 Index] { get { return (GetItem (Index)); } }
      public abstract void Clear ();
      public Int32 Count { get { return (GetCount ()); } }
      public abstract Int32 GetCount ();
      public IEnumerator GetEnumerator () { return (new ExtDesk_ComboBoxItemCollectionEnumerator (this)); }
      public abstract ExtDesk_ListBoxItem GetItem (Int32 intIndex);
      public abstract void Insert (Int32 intIndex, ExtDesk_ListBoxItem listboxitem);
      public abstract void RemoveAt (Int32 intIndex);
   }
}
