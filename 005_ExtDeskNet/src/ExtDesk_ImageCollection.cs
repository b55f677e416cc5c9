/*
 * Abstract image collection: subclasses supply the storage through Add, Clear, GetCount, GetImage
 * and Remove, while Count, the indexer and enumeration all go through GetCount and GetImage.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;

using System.Collections;

using ExtCore;

namespace ExtDeskNet
{
    public abstract class ExtDesk_ImageCollection : IEnumerable
    {
        public int Count
        {
            get { return GetCount(); }
        }
        public System.Collections.IEnumerator GetEnumerator()
        {
            // Each call gives a fresh enumerator that reads images by index from this collection.
            return new ExtDesk_ImageCollectionEnumerator(this);
        }
        public abstract void Add(Image image);
        public abstract void Clear();
        public abstract int GetCount();
        public abstract Bitmap GetImage(int intIndex);
        public abstract void Remove(Image image);
        public Image this[int Index]
        {
            get { return GetImage(Index); }
        }
    }
}
