/*
 * Extension method that fills the email-related fields of a meta database table object by running
 * one scalar query per field whose Selected flag is set, all on the locked primary connection of
 * the given database. Each result is cast to bool, string or int and stored in the field's Data or
 * Text. The dynamic SPF field instead keeps the text after '@' and passes it to
 * ExtDesk_DnsMx.IsSPFSetup. Unselected fields keep their current values.
 */
using System;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
   public static class TrlDesk_SqlTableExtensionMethods_MetaDatabase
   {
      public static void GetEmailInfo(this TrlCore_SqlTable_MetaDatabase sqlmetadatabase, ExtCore_SqlDatabase sqldatabase)
      {
        TrlCore_Context context=sqlmetadatabase.context;
	      ExtCore_SqlConn sqlconn=null;
         object objValue;
         bool blnValue;
         string strValue;
			int intValue;
         char[] separator={'@'};
         // The lock is taken before the try so the finally block releases it on every exit,
         // including the early return and any exception.
         sqldatabase.LockPrimaryConnection(ref sqlconn);
         try
	      {
		      // A closed connection ends the method with no field changed.
		      if (!sqlconn.IsOpen())
            {
               return;
            }
            if(sqlmetadatabase.UseCKEditor.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_UseCKEditor());
            	// An unboxing cast: the query result must be a boxed bool, otherwise it throws and
            	// the catch ends the method, so later selected fields are not read.
            	blnValue=(bool)objValue;
				   sqlmetadatabase.UseCKEditor.Data=blnValue;
            }
            if(sqlmetadatabase.EmailConfirmFeatureActive.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_EmailConfirmationFeatureActive());
            	blnValue=(bool)objValue;
				   sqlmetadatabase.EmailConfirmFeatureActive.Data=blnValue;
            }
            if(sqlmetadatabase.RequireEnabledEmailAddrs.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_RequireEnabledEmailAddresses());
            	blnValue=(bool)objValue;
				   sqlmetadatabase.RequireEnabledEmailAddrs.Data=blnValue;
            }
            if(sqlmetadatabase.FromEmailAddress.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_FromEmailAddress());
            	strValue=(string)objValue;
				   sqlmetadatabase.FromEmailAddress.Text=strValue;
            }
            if(sqlmetadatabase.PermittedDomains.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_PermittedDomains());
            	strValue=(string)objValue;
				   sqlmetadatabase.PermittedDomains.Text=strValue;
            }
            if(sqlmetadatabase.SMTP_UseServerSideEmail.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_SMTP_UseServerSideEmail());
            	blnValue=(bool)objValue;
				   sqlmetadatabase.SMTP_UseServerSideEmail.Data=blnValue;
            }
            if(sqlmetadatabase.SMTP_SendOnBehalfOf.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_SMTP_SendOnBehalfOf());
            	blnValue=(bool)objValue;
				   sqlmetadatabase.SMTP_SendOnBehalfOf.Data=blnValue;
            }
            if(sqlmetadatabase.SMTP_DKIMSetup.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_SMTP_DKIMSetup());
            	blnValue=(bool)objValue;
				   sqlmetadatabase.SMTP_DKIMSetup.Data=blnValue;
            }
            if(sqlmetadatabase.SMTP_SPFSetup.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_SMTP_SPFSetup());
            	blnValue=(bool)objValue;
				   sqlmetadatabase.SMTP_SPFSetup.Data=blnValue;
            }
            if(sqlmetadatabase.SMTP_SPFSetupDynamic.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_SMTP_SPFSetupDynamic());
               strValue=(string)objValue;
               // A value with exactly one '@' splits into two parts and the second goes to the SPF
               // check; no '@' or more than one gives a length other than 2, and Data becomes
               // false.
               string[] words=strValue.Split(separator);
               if(words.Length==2)
                  sqlmetadatabase.SMTP_SPFSetupDynamic.Data=ExtDesk_DnsMx.IsSPFSetup(context, words[1]);
               else
                  sqlmetadatabase.SMTP_SPFSetupDynamic.Data=false;
            }
            if(sqlmetadatabase.SMTP_YahooFeedbackLoopSetup.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_SMTP_YahooFeedbackLoopSetup());
            	blnValue=(bool)objValue;
				   sqlmetadatabase.SMTP_YahooFeedbackLoopSetup.Data=blnValue;
            }
            if(sqlmetadatabase.UnopenedMessagesDefault.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_UnopenedMessagesDefault());
            	// The result must be a boxed Int32; any other numeric type, such as a boxed Int64,
            	// throws here.
            	intValue=(int)objValue;
				   sqlmetadatabase.UnopenedMessagesDefault.Data=intValue;
            }
            if(sqlmetadatabase.UnopenedMessagesLimit.Selected)
            {
               objValue=sqldatabase.ExecuteScalar(sqlconn, sqlmetadatabase.GetDerivation_UnopenedMessagesLimit());
            	intValue=(int)objValue;
				   sqlmetadatabase.UnopenedMessagesLimit.Data=intValue;
            }
		   }
	      catch(System.Exception)
	      {
	      }
	      finally
	      {
		      sqldatabase.UnlockPrimaryConnection(ref sqlconn);
	      }
      }
   }
}
