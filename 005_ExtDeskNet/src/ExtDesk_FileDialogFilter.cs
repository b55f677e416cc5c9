/*
 * Builds the filter string and the 1-based filter index for a SaveFileDialog from a list of
 * description, pattern and extension items. SetDialogFilter stores the filter object in the
 * dialog's Tag and copies its string and index into the dialog. After the dialog closes,
 * GetValidatedPath reads the Tag back to find the chosen item's extension. It then appends that
 * extension to a file name that has none, so SetDialogFilter must run first.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace ExtDeskNet
{ 
    public class ExtDesk_FileDialogFilterItem
    {
        public string Description { get; set; }
        public string Filter { get; set; }
        public string Extension { get; set; }


    }
    

    public class ExtDesk_FileDialogFilter
    {
        public List<ExtDesk_FileDialogFilterItem> FilterItems { get; set; } = new List<ExtDesk_FileDialogFilterItem>();
        public int FilterIndex { get; set; }

        public void AddFilterItem(string strDescription, string strFilter, string strExtension)
        {
            ExtDesk_FileDialogFilterItem item = new ExtDesk_FileDialogFilterItem();
            item.Description = strDescription;
            item.Filter = strFilter;
            item.Extension = strExtension;

            FilterItems.Add(item);
        }

        /// <summary>
        /// Items are joined as description|pattern pairs separated by "|". For example, ("Excel",
        /// "*.xlsx") and ("All", "*.*") give "Excel|*.xlsx|All|*.*"; an empty list gives an empty
        /// string.
        /// </summary>
        public string GetFilterString()
        {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();

            for(int x = 0; x < FilterItems.Count; x++)
            {
                if (x != 0)
                {
                    sb.Append("|");
                }

                ExtDesk_FileDialogFilterItem item = FilterItems[x];

                sb.Append(item.Description);
                sb.Append("|");
                sb.Append(item.Filter);

            }

            return sb.ToString();
        }

        /// <summary>
        /// Selects the last item using the dialog's 1-based numbering; with 3 items, the index
        /// becomes 3.
        /// </summary>
        public int SetFilterIndex()
        {
            FilterIndex = FilterItems.Count;
            return FilterIndex;
        }


        /// <summary>
        /// Scans with 1-based positions to match the dialog, and the first exact match wins. If
        /// nothing matches, intIndexAll is used.
        /// </summary>
        public void SetIndexByExtension(string strExtension,int intIndexAll)
        {

            FilterIndex = 0;

            for (int x = 1; x <= FilterItems.Count; x++)
            {
                if (FilterItems[x - 1].Extension == strExtension)
                {
                    FilterIndex = x;
                    break;
                }

            }

            if (FilterIndex == 0) FilterIndex = intIndexAll;
        }

    }


    public static class ExtDesk_SaveFileDialog_ExtensionMethods
    {
        public static (int,string) GetValidatedPath(this SaveFileDialog saveFileDialog)
        {
            ExtDesk_FileDialogFilter s = (ExtDesk_FileDialogFilter)saveFileDialog.Tag;
            // The dialog's FilterIndex is 1-based, so one is subtracted to index the list; the Tag
            // must hold the filter object set by SetDialogFilter.
            string strExtension = s.FilterItems[saveFileDialog.FilterIndex-1].Extension;

            string path;


            try
            {
                path = saveFileDialog.FileName;

                // Appends the extension of the selected filter if the user did not specify one.

                if (strExtension != null && System.IO.Path.GetExtension(path) == "")
                {
                    // Appends the proper extension.

                    path += strExtension;

                    // Validates the path with the appended extension.

                    System.IO.FileInfo file = new System.IO.FileInfo(path);
                }
            }

            catch (System.IO.PathTooLongException)
            {
                ExtDesk_MessageBox.DisplayError("The specified path, file name, or both are too long.");
                // A result code of 1 with a null path means failure; success returns 0 with the
                // path, extended when needed.
                return (1,null);
            }
            return (0, path);
        }

        
        public static void SetDialogFilter(this SaveFileDialog saveFileDialog,ExtDesk_FileDialogFilter dialoginfo)
        { 
            saveFileDialog.Tag = dialoginfo;
            saveFileDialog.Filter = dialoginfo.GetFilterString();
            saveFileDialog.FilterIndex = dialoginfo.FilterIndex;
        }
        
    }

}
