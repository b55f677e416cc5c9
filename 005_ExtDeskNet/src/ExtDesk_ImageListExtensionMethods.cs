/*
 * ImageList extensions that keep a caller-owned List<Image> parallel to ImageList.Images, so an
 * image's index can be found by reference comparison.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;


using ExtCore;

namespace ExtDeskNet
{
    public static class ExtDesk_ImageListExtensionMethods
    {
        /// <summary>
        /// Appends the image to both lists and returns its index, which is the last position in
        /// ImageList.Images; with a null mirror list, only the ImageList is changed.
        /// </summary>
        public static int Add(this ImageList imagelist, List<Image> ourImageList, Image image)
        {

            if (ourImageList == null)
            {
                imagelist.Images.Add(image);
                return imagelist.Images.Count - 1;
            }
            imagelist.SyncIfNecessary(ourImageList);
            ourImageList.Add(image);
            imagelist.Images.Add(image);

            return imagelist.Images.Count - 1;
        }
        /// <summary>
        /// Returns the existing index of the same Image object, or adds it and returns the new
        /// index.
        /// </summary>
        public static int AddIfNeeded(this ImageList imagelist, List<Image> ourImageList, Image image)
        {
            int intIndex = imagelist.FindIndex(ourImageList, image);
            if (intIndex == -1)
            {
                intIndex = imagelist.Add(ourImageList, image);
            }
            return intIndex;
        }
        public static int FindIndex(this ImageList imagelist, List<Image> ourImageList, Image image)
        {
            imagelist.SyncIfNecessary(ourImageList);
            for (int intIndex = 0; intIndex < ourImageList.Count; intIndex++)
            {
                if (ourImageList[intIndex] == image)
                {
                    return intIndex;
                }
            }
            return -1;
        }
        public static void SyncIfNecessary(this ImageList imagelist, List<Image> ourImageList)
        {
            // Differences are detected only by count; when counts differ, the mirror is rebuilt
            // from ImageList.Images in the same order.
            if (ourImageList.Count != imagelist.Images.Count)
            {
                //rebuild
                ourImageList.Clear();
                for (int intIndex = 0; intIndex < imagelist.Images.Count; intIndex++)
                {
                    ourImageList.Add(imagelist.Images[intIndex]);
                }
            }
        }
    }
}
