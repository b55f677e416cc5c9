/*
 * Enumerates an ExtDesk_ImageCollection by index, fetching each image from the owner when Current
 * is read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using System.Collections;

using ExtCore;

namespace ExtDeskNet
{
    public class ExtDesk_ImageCollectionEnumerator : IEnumerator
    {
        public ExtDesk_ImageCollection Owner { set; get; }
        /// <summary>
        /// Starts at -1 so the first MoveNext moves to index 0; Reset restores this.
        /// </summary>
        public int Position { set; get; } = -1;

        public ExtDesk_ImageCollectionEnumerator(ExtDesk_ImageCollection imagecollection)
        {
            this.Owner = imagecollection;
        }
        public object Current
        {
            get { return this.Owner.GetImage(this.Position); }
        }
        public bool MoveNext()
        {
            this.Position++;
            // Count is read again on every step, so adding or removing images during enumeration
            // changes where it stops.
            if (this.Position < this.Owner.Count)
            {
                return true;
            }
            return false;
        }
        public void Reset()
        {
            this.Position = -1;
        }
    }
}
