/*
 * Stores a file's bytes as a Document row, and reuses a matching row instead of inserting a copy.
 * Each Import builds a match key from the creation time, byte length and byte summary value, reads
 * with it, and on the reuse path compares the stored bytes with the buffer. Otherwise it fills in
 * the row, adds a 32x32 thumbnail and photo metadata for category 2 files, inserts it, and returns
 * the DocumentId. flgDocumentCreated tells the caller which path was taken. The overloads differ
 * in where the creation time comes from and in the web-publish flag.
 */
using System.IO;
using ExtCore;
using ExtDraw;
using TrlCore;
namespace TrlDraw
{
    public class TrlDraw_SqlTableExtension_Document
    {
        public static int Import(TrlCore_Context context, ExtCore_SqlConn sqlconn, FileInfo fileinfo, byte[] buffer, string strPath, string strFileName, out bool flgDocumentCreated )
        {
            // Same as the full overload with no small photo, so SmallPhoto is left unset on
            // insert.
            return Import(context, sqlconn, fileinfo, buffer, null, strPath, strFileName, out flgDocumentCreated );
        }
        public static int Import(TrlCore_Context context, ExtCore_SqlConn sqlconn, FileInfo fileinfo, byte[] buffer, byte[] bufferSmall, string strPath, string strFileName, out bool flgDocumentCreated )
        {
            ExtCore_ImageMeta           imagemeta               = null;
            string                      strExtension            = null;
            string                      strName                 = null;
            TrlCore_SqlTable_Document    doc                     = null;
            int                         rsize                   = 0;
            int                         im_typeId               = 0;
            int                         split                   = 0;
            int                         tn_width                = 0;
            int                         tn_height               = 0;
            int                         tn_orientation          = 0;
            int                         count                   = 1;

            // The cleansed name is the one split here and later stored in Name.
            strFileName = TrlCore_SqlTable_Document.GetFileNameCleansed(context, strFileName);

            // Splits at the last period only. For "Trip.Photo.JPG" that yields the extension
            // "JPG", which becomes ".jpg" below. A name without a period returns -1 and is
            // rejected before anything is read.
            split = ExtCore_String.SplitTwoWaysByLastPeriod(context, strFileName, out strName, out strExtension);
            if (split == -1)
                throw new ExtCore_Exception("file extension missing.");
            strExtension = "." + strExtension;
            strExtension = strExtension.ToLower();
            // The lowercased extension picks the category that drives the switch further down.
            im_typeId = TrlCore_SqlTable_Document.GetDocumentCategory(context, strExtension);
            // Computed from the buffer's bytes and used as one part of the match key. buffer must
            // be non-null, since its Length is also read for the key.
            rsize     = TrlCore_SqlTable_Document.CalculateByteSummaryValue(context, buffer);
            doc = new TrlCore_SqlTable_Document(context);
            doc.SelectColumn(doc.ByteSummaryValue);
            doc.SelectColumn(doc.DateCreatedUTC);
            doc.SelectColumn(doc.DateTaken);
            doc.SelectColumn(doc.TimeZoneOffset);
            doc.SelectColumn(doc.DateImportedUTC);
            doc.SelectColumn(doc.DateLastAccessedUTC);
            doc.SelectColumn(doc.Description);
            doc.SelectColumn(doc.Document);
            doc.SelectColumn(doc.DocumentCategoryId);
            doc.SelectColumn(doc.DocumentId);
            doc.SelectColumn(doc.DocumentSize);
            doc.SelectColumn(doc.DocumentType);
            doc.SelectColumn(doc.Image32x32);
            doc.SelectColumn(doc.ImageHeight);
            doc.SelectColumn(doc.ImageWidth);
            doc.SelectColumn(doc.Orientation);
            doc.SelectColumn(doc.Name);
            doc.SelectColumn(doc.SmallPhoto);
            doc.SelectColumn(doc.Source);
            doc.SelectColumn(doc.SourceFileName);
            doc.SelectColumn(doc.SourceURL);
            doc.SelectColumn(doc.Title);
            // Without file info the key matches rows whose creation time is null. Otherwise it
            // matches the file's UTC creation time exactly.
            if (fileinfo == null)
                doc.AltWhereNull(doc.DateCreatedUTC);
            else
                doc.AltWhere(doc.DateCreatedUTC, "=", fileinfo.CreationTimeUtc);
            doc.AltWhereAnd(doc.DocumentSize, "=", buffer.Length);
            doc.AltWhereAnd(doc.ByteSummaryValue, "=", rsize);
            // The match needs all three conditions: creation time, size and summary value.
            count = doc.SqlReadConditional(sqlconn);
            // A return of 0 takes the reuse path, which compares the loaded row's bytes with
            // buffer before giving back its id.
            if (count == 0)
            {
                if (ExtCore_ByteArray.IfEqual(context, doc.Document.Data_Actual, buffer) == false)
                {
                    // When the bytes differ, only a database named testingdatabase overwrites the
                    // stored bytes and reuses the id. Any other database throws.
                    if (doc.sqldatabase.DatabaseNameProperty.ToLower() == "testingdatabase")
                    {
                        doc.Document.Data = buffer;
                        doc.SqlUpdate(sqlconn, doc.DocumentId.Data);
                        flgDocumentCreated = false;
                        return doc.DocumentId.Data;
                    }
                    throw new ExtCore_Exception();
                }
                flgDocumentCreated = false;
                return doc.DocumentId.Data;
            }
            // Insert path: the key values are stored alongside the bytes, so a later import of the
            // same file matches this row.
            doc.Document.Data  = buffer;
            doc.DocumentSize.Data = buffer.Length;
            doc.ByteSummaryValue.Data = rsize;
            if (bufferSmall != null)
                doc.SmallPhoto.Data = bufferSmall;
            doc.DocumentCategoryId.Data   = im_typeId;
            // Category 1 stores only the bytes. Category 2 also gets a thumbnail, and every other
            // category throws before SqlInsert, so no row is written.
            switch (im_typeId)
            { 
                case 1:  //standard
                    break;
                case 2:
                    imagemeta = new ExtCore_ImageMeta(context);
                    // Produces a thumbnail of at most 32x32 and returns its width, height and
                    // orientation. It also fills imagemeta, which is read just below.
                    doc.Image32x32.Data = ExtDraw.ExtDraw_Image.ResizeImage(context, buffer, 32, 32, false, true, out tn_width, out tn_height, out tn_orientation, imagemeta);
                    doc.ImageWidth.Data = tn_width;
                    doc.ImageHeight.Data = tn_height;
                    // The date taken and time zone offset are copied only when the image metadata
                    // contains them. Otherwise the columns are left unset.
                    if (imagemeta.DateTakenPresent)
                        doc.DateTaken.Data = imagemeta.DateTaken;
                    if (imagemeta.TimeZoneOffsetPresent)
                        doc.TimeZoneOffset.Data = imagemeta.TimeZoneOffsetInMinutes;
                    doc.Orientation.Data = tn_orientation;
                    break;
                default:
                    throw new ExtCore_Exception("code missing for this document type");
            }

            if (fileinfo != null)
            {
                // File times are stored only when file info was given. The creation time matches
                // the value used in the lookup key above.
                doc.DateCreatedUTC.Data = fileinfo.CreationTimeUtc;
                doc.DateLastAccessedUTC.Data = fileinfo.LastAccessTimeUtc;
            }
            doc.DateImportedUTC.Data = System.DateTime.UtcNow;
            doc.Name.Text               = strFileName;
            // A null path leaves SourceFileName unset rather than storing an empty value.
            if (strPath != null)
                doc.SourceFileName.Text     = strPath;
            doc.SqlInsert(sqlconn);
            flgDocumentCreated = true;
            // The id is read from doc after SqlInsert, and the flag reports that a new row was
            // made.
            return doc.DocumentId.Data;
        }

        /// <summary>
        /// Takes the creation time from the caller instead of a FileInfo, so the match key always
        /// compares against a concrete time and never against null. It also handles the web-publish
        /// flag.
        /// </summary>
        public static int Import(TrlCore_Context context, ExtCore_SqlConn sqlconn, System.DateTime datetimeCreateUTC, byte[] buffer, byte[] bufferSmall, string strPath, string strFileName, bool flgPublishOnWeb, out bool flgDocumentCreated )
        {
            ExtCore_ImageMeta           imagemeta               = null;
            string                      strExtension            = null;
            string                      strName                 = null;
            TrlCore_SqlTable_Document    doc                     = null;
            int                         rsize                   = 0;
            int                         im_typeId               = 0;
            int                         split                   = 0;
            int                         tn_width                = 0;
            int                         tn_height               = 0;
            int                         tn_orientation          = 0;
            int                         count                   = 1;

            strFileName = TrlCore_SqlTable_Document.GetFileNameCleansed(context, strFileName);

            split = ExtCore_String.SplitTwoWaysByLastPeriod(context, strFileName, out strName, out strExtension);
            if (split == -1)
                throw new ExtCore_Exception("file extension missing.");
            strExtension = "." + strExtension;
            strExtension = strExtension.ToLower();
            im_typeId = TrlCore_SqlTable_Document.GetDocumentCategory(context, strExtension);
            rsize     = TrlCore_SqlTable_Document.CalculateByteSummaryValue(context, buffer);
            doc = new TrlCore_SqlTable_Document(context);
            doc.SelectColumn(doc.ByteSummaryValue);
            doc.SelectColumn(doc.DateCreatedUTC);
            doc.SelectColumn(doc.DateTaken);
            doc.SelectColumn(doc.TimeZoneOffset);
            doc.SelectColumn(doc.DateImportedUTC);
            doc.SelectColumn(doc.DateLastAccessedUTC);
            doc.SelectColumn(doc.Description);
            doc.SelectColumn(doc.Document);
            doc.SelectColumn(doc.DocumentCategoryId);
            doc.SelectColumn(doc.DocumentId);
            doc.SelectColumn(doc.DocumentSize);
            doc.SelectColumn(doc.DocumentType);
            doc.SelectColumn(doc.Image32x32);
            doc.SelectColumn(doc.ImageHeight);
            doc.SelectColumn(doc.ImageWidth);
            doc.SelectColumn(doc.Orientation);
            doc.SelectColumn(doc.Name);
            // Unlike the FileInfo overload, this one also selects PublishOnWeb so the flag can be
            // set on insert.
            doc.SelectColumn(doc.PublishOnWeb);
            doc.SelectColumn(doc.SmallPhoto);
            doc.SelectColumn(doc.Source);
            doc.SelectColumn(doc.SourceFileName);
            doc.SelectColumn(doc.SourceURL);
            doc.SelectColumn(doc.Title);
            doc.AltWhere(doc.DateCreatedUTC, "=", datetimeCreateUTC);
            doc.AltWhereAnd(doc.DocumentSize, "=", buffer.Length);
            doc.AltWhereAnd(doc.ByteSummaryValue, "=", rsize);
            count = doc.SqlReadConditional(sqlconn);
            // Same reuse rule as the FileInfo overload: a byte mismatch is overwritten only on
            // testingdatabase and throws everywhere else.
            if (count == 0)
            {
                if (ExtCore_ByteArray.IfEqual(context, doc.Document.Data_Actual, buffer) == false)
                {
                    if (doc.sqldatabase.DatabaseNameProperty.ToLower() == "testingdatabase")
                    {
                        doc.Document.Data = buffer;
                        doc.SqlUpdate(sqlconn, doc.DocumentId.Data);
                        flgDocumentCreated = false;
                        return doc.DocumentId.Data;
                    }
                    throw new ExtCore_Exception();
                }
                flgDocumentCreated = false;
                return doc.DocumentId.Data;
            }
            doc.Document.Data  = buffer;
            doc.DocumentSize.Data = buffer.Length;
            doc.ByteSummaryValue.Data = rsize;
            if (bufferSmall != null)
                doc.SmallPhoto.Data = bufferSmall;
            doc.DocumentCategoryId.Data   = im_typeId;
            switch (im_typeId)
            { 
                case 1:  //standard
                    break;
                case 2:
                    imagemeta = new ExtCore_ImageMeta(context);
                    doc.Image32x32.Data = ExtDraw.ExtDraw_Image.ResizeImage(context, buffer, 32, 32, false, true, out tn_width, out tn_height, out tn_orientation, imagemeta);
                    doc.ImageWidth.Data = tn_width;
                    doc.ImageHeight.Data = tn_height;
                    if (imagemeta.DateTakenPresent)
                        doc.DateTaken.Data = imagemeta.DateTaken;
                    if (imagemeta.TimeZoneOffsetPresent)
                        doc.TimeZoneOffset.Data = imagemeta.TimeZoneOffsetInMinutes;
                    doc.Orientation.Data = tn_orientation;
                    break;
                default:
                    throw new ExtCore_Exception("code missing for this document type");
            }
            // Only a true flag is written. A false flag leaves PublishOnWeb unset on the new row.
            if (flgPublishOnWeb)
                doc.PublishOnWeb.Data = true;

            // Both created and last-accessed take the caller's time, so the created time equals
            // the value used in the lookup key.
            doc.DateCreatedUTC.Data = datetimeCreateUTC;
            doc.DateLastAccessedUTC.Data = datetimeCreateUTC;
            doc.DateImportedUTC.Data = System.DateTime.UtcNow;
            doc.Name.Text = strFileName;
            if (strPath != null)
                doc.SourceFileName.Text     = strPath;
            // As in the other overload, the returned id is read after the insert, and the flag is
            // set to true.
            doc.SqlInsert(sqlconn);
            flgDocumentCreated = true;
            return doc.DocumentId.Data;
        }
    }
}
