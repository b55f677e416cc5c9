/*
 * Builds data for the voter panel in two ways. Read_CreateSmallPhoto reads the voter's document
 * row, scales the stored image to fit the picture box, and saves the result as the small photo
 * inside an audit transaction. It then copies the photo into sqlvoter's cached document.
 * Read_Prepare_PrimaryContact sets up, but does not run, a voter relation query joined to the
 * related voter's name, email and phone columns, and stores it in sqlvoterrelationPrimaryContact
 * and sqlvoterPrimaryContact.
 */
namespace TrlDeskNet
{
   /// <summary>The voter panel.</summary>
   public partial class TrlDesk_Card_Voter : TrlDesk_Panel_Card
   {
      /// <summary>Read the document and create the small photo.</summary>
      public void Read_CreateSmallPhoto()
      {
         int ec;
         string s;
         // The connection starts null, so the read below runs without one from this method.
         // BeginAuditTran fills it through ref, and the update and the commit then share that same
         // connection.
         ExtCore.ExtCore_SqlConn sc = null;
         TrlCore.TrlCore_SqlTable_Document sqld = new TrlCore.TrlCore_SqlTable_Document(context);
         // Only these five columns are loaded: the key, the full document, the current small photo
         // and the stored pixel dimensions used for scaling.
         sqld.SelectColumn(sqld.DocumentId);
         sqld.SelectColumn(sqld.Document);
         sqld.SelectColumn(sqld.SmallPhoto);
         sqld.SelectColumn(sqld.ImageWidth);
         sqld.SelectColumn(sqld.ImageHeight);
         ec = sqld.SqlReadConditional(sc, sqlvoter.DocumentId.Data);
         // A result code of 1 leaves everything untouched. Any other code goes on to build and
         // save a new small photo.
         if (ec == 1) { }
         else
         {
            s = "Create small photo: " + sqlvoter.GetDescription();
            sqld.BeginAuditTran(ref sc, sqld.TableId, sqlvoter.DocumentId.Data, s);
            int iwidthsource, iheightsource;
            iwidthsource = sqld.ImageWidth.Data;
            iheightsource = sqld.ImageHeight.Data;
            // When either stored dimension is zero, an equal 5000 by 5000 pair is used instead.
            // This gives an aspect ratio of 1 and keeps the divisions below from dividing by zero.
            if (iwidthsource == 0 || iheightsource == 0)
            {
               iwidthsource = 5000;
               iheightsource = 5000;
            }
            int iwidthphoto, iheightphoto, iwidthphotoratio;
            iwidthphoto = MaxPictureBoxWidth;
            // The target height is computed from the full box width, and it is clamped if it is
            // too tall. For a box of 200 by 150 and a source of 1000 by 2000, the height is
            // 200*2000/1000 = 400. That is over 150, so the height becomes 150 and the width
            // becomes 150*1000/2000 = 75. Multiplying before dividing limits the loss from integer
            // truncation.
            iwidthphotoratio = iwidthphoto * iheightsource / iwidthsource;
            if (iwidthphotoratio > MaxPictureBoxHeight)
            {
               iwidthphotoratio = MaxPictureBoxHeight;
               iwidthphoto = iwidthphotoratio * iwidthsource / iheightsource;
            }
            // The output width, height and format values returned by the resize are not used here.
            sqld.SmallPhoto.Data = ExtDeskNet.ExtDesk_Image.ResizeImage(context, sqld.Document.Data, iwidthphoto, iwidthphotoratio, true, false, out int iwidthout, out int iheightout, out int iformatout, (ExtCore.ExtCore_ImageMeta)null);
            sqld.SqlUpdate(sc, sqld.DocumentId.Data);
            sqld.CommitAuditTran(ref sc);
            // The new photo is mirrored into the cached document, and Modified is cleared so the
            // copy is not treated as a pending change.
            sqlvoter.sqldocument.SmallPhoto.Data = sqld.SmallPhoto.Data;
            sqlvoter.sqldocument.SmallPhoto.Modified = false;
         }
      }

      /// <summary>Prepare primary contact sql.</summary>
      public void Read_Prepare_PrimaryContact()
      {
         // Builds a fresh query object each call and replaces any earlier one.
         sqlvoterrelationPrimaryContact = new TrlCore.TrlCore_SqlTable_VoterRelation(context);
         // The join must run first, because sqlvoterObject is read from the relation on the next
         // line.
         sqlvoterrelationPrimaryContact.Join_VoterObject();
         sqlvoterPrimaryContact = sqlvoterrelationPrimaryContact.sqlvoterObject;
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterrelationPrimaryContact.VoterRelationKey);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.ContactId);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.Title);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.FirstName);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.MiddleName);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.LastName);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.Suffix);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.NickName);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.EmailAddress);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.AltEmailAddress);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.EmailBounced);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.EmailEnabled);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.EmailImportedAwaitingOptInConf);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.EmailImportedDoNotMail);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.EmailListFlag);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.EmailUnsubscribed);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.AltEmailBounced);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.AltEmailEnabled);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.AltEmailImportedAwaitingOptInConf);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.AltEmailImportedDoNotMail);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.AltEmailListFlag);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.AltEmailUnsubscribed);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.EmailReportedAsAbuse);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneHome);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneAlt);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneAlt2);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneCell);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneBus);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneBusDirect);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneHomeExt);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneAltExt);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneAlt2Ext);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneCellExt);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneBusExt);
         sqlvoterrelationPrimaryContact.SelectColumn(sqlvoterPrimaryContact.PhoneBusDirectExt);
         // The data table is created last, after all the columns have been selected.
         sqlvoterrelationPrimaryContact.CreateDataTable();
      }
   }
}
