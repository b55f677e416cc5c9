/*
 * Walks an ExtDesk_ComboBoxItemCollection by index, reading each item live through the owner's
 * GetItem.
 */
using System;
using System.Collections;

namespace ExtDeskNet
{
   public class ExtDesk_ComboBoxItemCollectionEnumerator : IEnumerator
   {
      public ExtDesk_ComboBoxItemCollection Owner { get; set; }
      /// <summary>
      /// Starts at -1 so that the first MoveNext lands on index 0; Reset returns the position here.
      /// </summary>
      public Int32 Position { get; set; } = -1;

      public ExtDesk_ComboBoxItemCollectionEnumerator (ExtDesk_ComboBoxItemCollection comboboxitemcollection)
      {
         Owner = comboboxitemcollection;
      }


      public Object Current { get { return (Owner.GetItem (Position)); } }

      public bool MoveNext ()
      {
         Position++;
         // Count is read again on every step, so items added or removed during the walk change
         // where it stops.
         if (Position < Owner.Count) { return (true); }
         return (false);
      }

      public void Reset ()
      {
         Position = -1;
      }
   }
}
