/*
 * Handles the desktop side of stored documents and images: exporting a document's bytes to a file
 * and choosing preview pictures. ExportFile re-reads the stored bytes by DocumentId, refuses to
 * overwrite an existing file, and sets the file's creation and last-access times from the row.
 * GetSmallImage and SetSmallAndLargePictureBoxes branch on DocumentCategoryId. Category 1 maps the
 * file extension to a stock Word, PDF or Excel icon, and category 2 resizes the stored image to 55
 * by 55. Categories a method does not handle throw ExtCore_Exception.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public static class TrlDesk_SqlTableExtensionMethods_Document
    {
        //****************************
        //**    ExportFile
        //****************************
        public static int ExportFile(this TrlCore_SqlTable_Document sqldocument, ExtDesk_Panel_Form panelform, string strPath)
        {
            TrlCore_Context context = sqldocument.context;

            string strFile;
            string strDirectory;
            
            // A separate table object reads only the Document and DocumentId columns for this id.
            // The method returns 0 on success and 1 after showing an error; a nonzero read result
            // means the row is gone and ends the export with 1.
            TrlCore_SqlTable_Document sqldocumentTemp = new TrlCore_SqlTable_Document(context);
            sqldocumentTemp.SelectColumn(sqldocumentTemp.Document);
            sqldocumentTemp.SelectColumn(sqldocumentTemp.DocumentId);
            int intReturn = sqldocumentTemp.SqlReadConditional(null, sqldocument.DocumentId.Data);
            if (intReturn != 0)
            {
                ExtDesk_Util.DisplayError(panelform, "Document/Image " + sqldocument.GetDescription() + " appears to have been deleted.  Cannot be exported.");
                return 1;
            } //if

            FileStream fs;
            try
            {
                FileInfo fileinfo = new FileInfo(strPath);
                // An existing file is never overwritten; its name and folder are shown and 1 is
                // returned.
                if (fileinfo.Exists)
                {
                    strFile = System.IO.Path.GetFileName(strPath);
                    strDirectory = System.IO.Path.GetDirectoryName(strPath);
                    ExtDesk_Util.DisplayError(panelform, "A file named \"" + strFile + "\" already exists in directory \"" + strDirectory + "\" -- cannot perform export using this name.");
                    return 1;
                } //if

                fs = fileinfo.Create();
            }
            catch (Exception)         //handle case where was already opened, or already exists in use, etc.
            {
                // Any exception from FileInfo or Create lands here and ends the export with 1,
                // before any stream has been opened.
                ExtDesk_Util.DisplayError(panelform, "Error attempting to create file \"" + strPath + "\" -- may already be opened by another process.");
                return 1;
            } //catch

            try
            {
                fs.Write(sqldocumentTemp.Document.Data, 0, sqldocumentTemp.Document.Data.Length);
            }
            catch (Exception ex)
            {
                // Write failures are rethrown as ExtCore_Exception carrying the message and stack
                // trace, and the finally block still runs as it propagates.
                throw new ExtCore_Exception("Error attempting to write file.  Error = " + ex.GetMessage() + "\n" + ex.StackTrace);
            }
            finally
            {
                // Flush and Close run even when the write failed. The file times are set only
                // after the stream is closed, using the stored UTC creation and last-access
                // values.
                fs.Flush();
                fs.Close();
                File.SetCreationTimeUtc(strPath, sqldocument.DateCreatedUTC.Data);
                File.SetLastAccessTimeUtc(strPath, sqldocument.DateLastAccessedUTC.Data);
            } //finally

            return 0;
        } //ExportFile

        //************************************************
        //**    GetSmallImage
        //************************************************
        public static Image GetSmallImage(this TrlCore_SqlTable_Document sqldocument)
        {
            TrlCore_Context context = sqldocument.context;
            Image img = null;
            byte[] resizedImage;

            // Categories other than 1 and 2 throw ExtCore_Exception here.
            switch(sqldocument.DocumentCategoryId.Data)
            {
                case 1:    //document
                    {                        
                        // GetExtension keeps the leading dot, and ToLower makes matching
                        // case-insensitive: "Budget.XLSX" gives ".xlsx" and the Excel icon. A name
                        // without an extension gives an empty string and no picture.
                        string ext = System.IO.Path.GetExtension(sqldocument.Name.Text);                        
                        ext = ext.ToLower();
                        
                        switch (ext)
                        {
                            case ".doc":
                            case ".docx":
                                img = ExtDesk_Icon.word48;
                                break;
                            case ".pdf":
                                img = ExtDesk_Icon.pdf48;
                                break;
                            case ".csv":
                            case ".xls":
                            case ".xlsx":
                                img = ExtDesk_Icon.excel48;
                                break;
                            default:
                                img = null;        //keep picture blank
                                break;
                        } //switch
                        

                        break; 
                    } //case 1
                case 2:    //image
                    {
                        // A null Image32x32 gives no picture; otherwise it is resized to 55 by 55
                        // and converted to an Image.
                        if (sqldocument.Image32x32.NullValue_Actual)  img = null;
                        else
                        {                            
                            resizedImage = ExtDesk_Image.ResizeImage(context, sqldocument.Image32x32.Data, 55, 55, false, true);
                            img = ExtDesk_Image.ImageFromBytes(resizedImage);
                        } //else
                    } //case 2
                    break;
                default:
                    throw new ExtCore_Exception();                               
            } //switch

            return img;
        } //GetSmallImage

        //************************************************
        //**    SetSmallAndLargePictureBoxes
        //************************************************
        public static void SetSmallAndLargePictureBoxes(this TrlCore_SqlTable_Document sqldocument, ExtDesk_PictureBox pictureboxSmall, ExtDesk_PictureBox pictureboxLarge)
        {
            TrlCore_Context context = sqldocument.context;
            int intReturn;
            byte[] resizedImage;
            Image img, img_original;
            string strFile, strExt;

            // A return of -1 from the split clears both boxes and returns before the category is
            // checked, so even an image shows nothing in that case.
            intReturn = ExtCore_String.SplitTwoWaysByLastPeriod(context, sqldocument.Name.Text, out strFile, out strExt);
            if (intReturn == -1)
            {
                pictureboxLarge.Image = null;
                pictureboxSmall.Image = null;
                return;
            } //if

            // A dot is prepended and the text lower-cased so it matches the cases below; for
            // example, "PDF" becomes ".pdf".
            strExt = "." + strExt;
            strExt = strExt.ToLower();

            switch (sqldocument.DocumentCategoryId.Data)
            {
                case 1:    //document
                    {                        
                        switch (strExt)
                        {
                            case ".doc":
                            case ".docx":
                                pictureboxLarge.Image = ExtDesk_Icon.word256;
                                pictureboxSmall.Image = ExtDesk_Icon.word48;
                                break;
                            case ".pdf":
                                pictureboxLarge.Image = ExtDesk_Icon.pdf256;
                                pictureboxSmall.Image = ExtDesk_Icon.pdf48;
                                break;
                            case ".csv":
                            case ".xls":
                            case ".xlsx":
                                pictureboxLarge.Image = ExtDesk_Icon.excel256;
                                pictureboxSmall.Image = ExtDesk_Icon.excel48;
                                break;                            
                            default:
                                pictureboxLarge.Image = null;        //keep picture blank
                                pictureboxSmall.Image = null;        //keep picture blank
                                break;
                        } //switch

                        break;
                    } //case 1
                case 2:    //image
                    {
                        // The small box gets the full stored bytes resized to 55 by 55; if they do
                        // not yield an image, both boxes are cleared.
                        resizedImage = ExtDesk_Image.ResizeImage(context, sqldocument.Document.Data, 55, 55, false, true);
                        img = ExtDesk_Image.ImageFromBytes(resizedImage);
                        if (img == null)
                        {
                            pictureboxSmall.Image = null;
                            pictureboxLarge.Image = null;
                        }
                        else
                        {                          
                            ExtDesk_Image.RotateIfNeeded(img);
                            pictureboxSmall.Image = img;

                            // The large box shows the original stored image, rotated when needed.
                            // For example, a 200 by 150 image in a 400 by 300 box is smaller on
                            // both sides and is centered, while a 500 by 150 image is zoomed to
                            // fit.
                            img_original = sqldocument.Document.GetImage();
                            ExtDesk_Image.RotateIfNeeded(img_original);
                            if ((img_original.Width < pictureboxLarge.Width) && (img_original.Height < pictureboxLarge.Height))
                                pictureboxLarge.SizeMode = PictureBoxSizeMode.CenterImage;
                            else
                                pictureboxLarge.SizeMode = PictureBoxSizeMode.Zoom;
                            pictureboxLarge.Image = img_original;                          
                        } //else
                    } //case 2
                    break;
                // Videos and QR codes show no preview; any other category throws
                // ExtCore_Exception.
                case 3:    //video
                    {
                        pictureboxLarge.Image = null;        //keep picture blank
                        pictureboxSmall.Image = null;        //keep picture blank
                        break;
                    } //case 3
                case 4:    //QR code
                    {
                        pictureboxLarge.Image = null;
                        pictureboxSmall.Image = null;
                        break;
                    } //case 4
                default:
                    throw new ExtCore_Exception();
            } //switch
        } //SetSmallAndLargePictureBoxes
    } //class
} //Namespace
