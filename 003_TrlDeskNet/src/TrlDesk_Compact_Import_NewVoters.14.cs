/*
 * Merges phone numbers and user-defined columns from an imported voter row into an existing voter
 * record for the new-voter import panel. The phone method walks seven number slots, each paired
 * with an extension. A non-blank imported number is normalised through
 * ExtCore_Phone.GetStoredFromUnknownFormat, then either fills an empty slot or replaces the stored
 * number, and the replaced value is appended to the caller's log string. The user-field method
 * hands each imported user, decimal and date column that is present to the matching voter column.
 * Both methods change the voter object's fields in place and do not write to the database
 * themselves.
 */
using System;
using System.Windows.Forms;
using ExtCore;
using ExtDeskNet;
using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Compact_Import_NewVoters : TrlDeskNet.TrlDesk_Panel_Process
    {
        /// <summary>
        /// Home phone alone has special handling: its old number can move into an empty alternate
        /// slot, and its extension is cleared or moved when the number changes. Every other slot
        /// follows one fill-or-replace pattern. Because the home section runs first, a number moved
        /// into PhoneAlt is then handled by the alternate section below. StrLogLine is passed by
        /// ref so the appended history reaches the caller. Each log entry starts with a newline and
        /// ends with today's date in the current culture's short date format.
        /// </summary>
        public void ImportDetail_UpdateVoter_Phones
        (
            ExtCore.ExtCore_SqlConn sqlconn,
            TrlCore.TrlCore_SqlTable_Voter_Import sqlvoter_import,
            ref TrlCore.TrlCore_SqlTable_Voter sqlvoter,
            ref string StrLogLine
        )
        {
            // Reused by every section to hold the normalised form of whichever imported number is
            // being processed.
            string CorrectlyFormatedPhone = "";

            //-------------------------------------------------------------PHONE HOME
            if (sqlvoter_import.HomePhone != null)
            {
                // A number that is only whitespace counts as absent, so it never blanks a stored
                // number. The stored-side checks below compare against "" without trimming, so a
                // stored value of spaces counts as data.
                if (sqlvoter_import.HomePhone.Text.Trim() != "")
                {
                    // The untrimmed import text is passed in, and the slot stores whatever the
                    // helper returns for it.
                    CorrectlyFormatedPhone = ExtCore_Phone.GetStoredFromUnknownFormat(this.context,sqlvoter_import.HomePhone.Text);
                    // An empty home slot is filled without a log line because no old number is
                    // lost. If the normalised numbers are equal, both the number and its extension
                    // are left untouched.
                    if (sqlvoter.PhoneHome.Text == "") //if there is currently no data in Voter table
                    {
                        sqlvoter.PhoneHome.Text = CorrectlyFormatedPhone;
                        // Left in place, the old extension would be attached to the new number, so
                        // it is logged and cleared.
                        if (sqlvoter.PhoneHomeExt.Text != "")
                        {
                            StrLogLine += "\nOld Phone Numbers HomePhoneExt=" + sqlvoter.PhoneHomeExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
                            sqlvoter.PhoneHomeExt.Text = "";
                        }
                    }
                    else if (sqlvoter.PhoneHome.Text != CorrectlyFormatedPhone)
                    {
                        // The move needs both an empty PhoneAlt and a non-null AltPhone column on
                        // the import row; otherwise the old home number is overwritten. Example:
                        // stored home 555-0101, alt empty, import home 555-0202 with an AltPhone
                        // column present gives PhoneAlt 555-0101 and home 555-0202.
                        if (sqlvoter.PhoneAlt.Text == "" && sqlvoter_import.AltPhone != null)
                        {
                            StrLogLine += "\nOld Phone Numbers Home=" + sqlvoter.PhoneHome.Text + "Moved to Alt Phone Changed on " + System.DateTime.Now.ToString("d");
                            sqlvoter.PhoneAlt.Text = sqlvoter.PhoneHome.Text;
                            sqlvoter.PhoneHome.Text = CorrectlyFormatedPhone;
                            if (sqlvoter.PhoneHomeExt.Text != "")
                            {
                                // The extension goes with the old number into PhoneAltExt,
                                // replacing whatever that field held, and this move adds no log
                                // line.
                                sqlvoter.PhoneAltExt.Text = sqlvoter.PhoneHomeExt.Text;
                                sqlvoter.PhoneHomeExt.Text = "";
                            }
                        }
                        else
                        { 
                            // Fallback path: the old home number is logged and then overwritten.
                            StrLogLine += "\nOld Phone Numbers Home=" + sqlvoter.PhoneHome.Text + " Changed on " + System.DateTime.Now.ToString("d");
                            sqlvoter.PhoneHome.Text = CorrectlyFormatedPhone;
                            if (sqlvoter.PhoneHomeExt.Text != "")
                            {
                                // The extension belonged to the discarded number, so it is logged
                                // and cleared as well.
                                StrLogLine += "\nOld Phone Numbers HomePhoneExt=" + sqlvoter.PhoneHomeExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
                                sqlvoter.PhoneHomeExt.Text = "";
                            }
                        }
                    }
                    else
                    {//no change to phone numbers at all
                    }
                }
            }
            // The extension is applied whenever the import column exists, even if its text is
            // empty, and whether or not the number changed. It can therefore refill an extension
            // cleared above or blank a stored one. Extensions are copied as they are, with no
            // normalising or trimming.
            if (sqlvoter_import.HomePhoneExt != null)
            {
                if (sqlvoter.PhoneHomeExt.Text == "") sqlvoter.PhoneHomeExt.Text = sqlvoter_import.HomePhoneExt.Text;
                else
                {
                    // A log line is written whenever a stored extension exists, even if the
                    // imported value is the same.
                    StrLogLine += "\nOld Phone Numbers HomePhoneExt=" + sqlvoter.PhoneHomeExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
                    sqlvoter.PhoneHomeExt.Text = sqlvoter_import.HomePhoneExt.Text;
                }
            }

            //-------------------------------------------------------------PHONE ALTERNATE
            if (sqlvoter_import.AltPhone != null)
            {
                // This slot follows the plain fill-or-replace rule, and a replaced alternate
                // number is never moved anywhere else.
                if (sqlvoter_import.AltPhone.Text.Trim() != "")
                {
                    CorrectlyFormatedPhone = ExtCore_Phone.GetStoredFromUnknownFormat(this.context,sqlvoter_import.AltPhone.Text);
                    // Trace with the home move: stored home 555-0101 and empty alt, import home
                    // 555-0202 and import alt 555-0303. After the home section PhoneAlt holds
                    // 555-0101, so the else branch logs "Alt=555-0101" and stores 555-0303. If the
                    // import alt is blank, the moved number stays in PhoneAlt.
                    if (sqlvoter.PhoneAlt.Text == "") sqlvoter.PhoneAlt.Text = CorrectlyFormatedPhone;
                    else
                    {
                        StrLogLine += "\nOld Phone Numbers Alt=" + sqlvoter.PhoneAlt.Text + " Changed on " + System.DateTime.Now.ToString("d");
                        sqlvoter.PhoneAlt.Text = CorrectlyFormatedPhone;
                    }
                }
            }
            // AltPhoneExt follows the same unconditional copy rule as the home extension.
            if (sqlvoter_import.AltPhoneExt != null)
            {
                if (sqlvoter.PhoneAltExt.Text == "") sqlvoter.PhoneAltExt.Text = sqlvoter_import.AltPhoneExt.Text;
                else
                {
                    StrLogLine += "\nOld Phone Numbers AltPhoneExt=" + sqlvoter.PhoneAltExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
                    sqlvoter.PhoneAltExt.Text = sqlvoter_import.AltPhoneExt.Text;
                }
            }

            //-------------------------------------------------------------PHONE ALTERNATE 2
            if (sqlvoter_import.AltPhone2 != null)
            {
                // Import AltPhone2 feeds PhoneAlt2, and the import column AltPhoneExt2 feeds
                // PhoneAlt2Ext.
                if (sqlvoter_import.AltPhone2.Text.Trim() != "")
                {
                    CorrectlyFormatedPhone = ExtCore_Phone.GetStoredFromUnknownFormat(this.context,sqlvoter_import.AltPhone2.Text);
                    if (sqlvoter.PhoneAlt2.Text == "") sqlvoter.PhoneAlt2.Text = CorrectlyFormatedPhone;
                    else
                    {
                        StrLogLine += "\nOld Phone Numbers Alt 2=" + sqlvoter.PhoneAlt2.Text + " Changed on " + System.DateTime.Now.ToString("d");
                        sqlvoter.PhoneAlt2.Text = CorrectlyFormatedPhone;
                    }
                }
            }
            // Same extension rule: logged when a stored value exists, replaced even by empty text.
            if (sqlvoter_import.AltPhoneExt2 != null)
            {
                if (sqlvoter.PhoneAlt2Ext.Text == "") sqlvoter.PhoneAlt2Ext.Text = sqlvoter_import.AltPhoneExt2.Text;
                else
                {
                    StrLogLine += "\nOld Phone Numbers AltPhone2Ext=" + sqlvoter.PhoneAlt2Ext.Text + " Changed on " + System.DateTime.Now.ToString("d");
                    sqlvoter.PhoneAlt2Ext.Text = sqlvoter_import.AltPhoneExt2.Text;
                }
            }

            //-------------------------------------------------------------PHONE BUSINESS/WORK
            if (sqlvoter_import.BusPhone != null)
            {
                // An old work number is only logged and replaced. Unlike the home number, it is
                // never moved into another slot.
                if (sqlvoter_import.BusPhone.Text.Trim() != "")
                {
                    CorrectlyFormatedPhone = ExtCore_Phone.GetStoredFromUnknownFormat(this.context,sqlvoter_import.BusPhone.Text);
                    if (sqlvoter.PhoneBus.Text == "") sqlvoter.PhoneBus.Text = CorrectlyFormatedPhone;
                    else
                    {
                        StrLogLine += "\nOld Phone Numbers Bus=" + sqlvoter.PhoneBus.Text + " Changed on " + System.DateTime.Now.ToString("d");
                        sqlvoter.PhoneBus.Text = CorrectlyFormatedPhone;
                    }
                }
            }
            // The business extension is copied independently of whether BusPhone was blank.
            if (sqlvoter_import.BusPhoneExt != null)
            {
                if (sqlvoter.PhoneBusExt.Text == "") sqlvoter.PhoneBusExt.Text = sqlvoter_import.BusPhoneExt.Text;
                else
                {
                    StrLogLine += "\nOld Phone Numbers BusPhoneExt=" + sqlvoter.PhoneBusExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
                    sqlvoter.PhoneBusExt.Text = sqlvoter_import.BusPhoneExt.Text;
                }
            }
            //-------------------------------------------------------------PHONE BUSINESS/WORK DIRECT
            if (sqlvoter_import.BusPhone2 != null)
            {
                // Import BusPhone2 is stored in PhoneBusDirect, and BusPhone2Ext in
                // PhoneBusDirectExt.
                if (sqlvoter_import.BusPhone2.Text.Trim() != "")
                {
                    CorrectlyFormatedPhone = ExtCore_Phone.GetStoredFromUnknownFormat(this.context,sqlvoter_import.BusPhone2.Text);
                    if (sqlvoter.PhoneBusDirect.Text == "") sqlvoter.PhoneBusDirect.Text = CorrectlyFormatedPhone;
                    else
                    {
                        StrLogLine += "\nOld Phone Numbers Bus Direct=" + sqlvoter.PhoneBusDirect.Text + " Changed on " + System.DateTime.Now.ToString("d");
                        sqlvoter.PhoneBusDirect.Text = CorrectlyFormatedPhone;
                    }
                }
            }
            // Same unconditional extension copy as the other slots.
            if (sqlvoter_import.BusPhone2Ext != null)
            {
                if (sqlvoter.PhoneBusDirectExt.Text == "") sqlvoter.PhoneBusDirectExt.Text = sqlvoter_import.BusPhone2Ext.Text;
                else
                {
                    StrLogLine += "\nOld Phone Numbers Bus Phone Direct Ext=" + sqlvoter.PhoneBusDirectExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
                    sqlvoter.PhoneBusDirectExt.Text = sqlvoter_import.BusPhone2Ext.Text;
                }
            }

            //-------------------------------------------------------------PHONE BUSINESS FAX
            if (sqlvoter_import.BusFaxPhone != null)
            {
                // Import BusFaxPhone feeds PhoneBusFax, separately from FaxPhone further down,
                // which feeds PhoneFax.
                if (sqlvoter_import.BusFaxPhone.Text.Trim() != "")
                {
                    CorrectlyFormatedPhone = ExtCore_Phone.GetStoredFromUnknownFormat(this.context,sqlvoter_import.BusFaxPhone.Text);
                    if (sqlvoter.PhoneBusFax.Text == "") sqlvoter.PhoneBusFax.Text = CorrectlyFormatedPhone;
                    else
                    {
                        StrLogLine += "\nOld Phone Numbers BusFaxPhone=" + sqlvoter.PhoneBusFax.Text + " Changed on " + System.DateTime.Now.ToString("d");
                        sqlvoter.PhoneBusFax.Text = CorrectlyFormatedPhone;
                    }
                }
            }
            // Same extension rule for the business fax.
            if (sqlvoter_import.BusFaxPhoneExt != null)
            {
                if (sqlvoter.PhoneBusFaxExt.Text == "") sqlvoter.PhoneBusFaxExt.Text = sqlvoter_import.BusFaxPhoneExt.Text;
                else
                {
                    StrLogLine += "\nOld Phone Numbers BusFaxPhoneExt=" + sqlvoter.PhoneBusFaxExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
                    sqlvoter.PhoneBusFaxExt.Text = sqlvoter_import.BusFaxPhoneExt.Text;
                }
            }

            //-------------------------------------------------------------PHONE CELL/MOBILE
            if (sqlvoter_import.CellPhone != null)
            {
                // Cell numbers use the same normalise, then fill-or-replace steps.
                if (sqlvoter_import.CellPhone.Text.Trim() != "")
                {
                    CorrectlyFormatedPhone = ExtCore_Phone.GetStoredFromUnknownFormat(this.context,sqlvoter_import.CellPhone.Text);
                    if (sqlvoter.PhoneCell.Text == "") sqlvoter.PhoneCell.Text = CorrectlyFormatedPhone;
                    else
                    {
                        StrLogLine += "\nOld Phone Numbers CellPhone=" + sqlvoter.PhoneCell.Text + " Changed on " + System.DateTime.Now.ToString("d");
                        sqlvoter.PhoneCell.Text = CorrectlyFormatedPhone;
                    }
                }
            }
            // Same extension rule for the cell number.
            if (sqlvoter_import.CellPhoneExt != null)
            {
                if (sqlvoter.PhoneCellExt.Text == "") sqlvoter.PhoneCellExt.Text = sqlvoter_import.CellPhoneExt.Text;
                else
                {
                    StrLogLine += "\nOld Phone Numbers CellPhoneExt=" + sqlvoter.PhoneCellExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
                    sqlvoter.PhoneCellExt.Text = sqlvoter_import.CellPhoneExt.Text;
                }
            }

            //-------------------------------------------------------------PHONE HOME FAX
            if (sqlvoter_import.FaxPhone != null)
            {
                // Home fax slot, filled from the import column FaxPhone.
                if (sqlvoter_import.FaxPhone.Text.Trim() != "")
                {
                    CorrectlyFormatedPhone = ExtCore_Phone.GetStoredFromUnknownFormat(this.context,sqlvoter_import.FaxPhone.Text);
                    if (sqlvoter.PhoneFax.Text == "") sqlvoter.PhoneFax.Text = CorrectlyFormatedPhone;
                    else
                    {
                        StrLogLine += "\nOld Phone Numbers FaxPhone=" + sqlvoter.PhoneFax.Text + " Changed on " + System.DateTime.Now.ToString("d");
                        sqlvoter.PhoneFax.Text = CorrectlyFormatedPhone;
                    }
                }
            }
            // This is the last slot; after it, every change exists only in the sqlvoter fields and
            // in StrLogLine.
            if (sqlvoter_import.FaxPhoneExt != null)
            {
                if (sqlvoter.PhoneFaxExt.Text == "") sqlvoter.PhoneFaxExt.Text = sqlvoter_import.FaxPhoneExt.Text;
                else
                {
                    StrLogLine += "\nOld Phone Numbers FaxPhoneExt=" + sqlvoter.PhoneFaxExt.Text + " Changed on " + System.DateTime.Now.ToString("d");
                    sqlvoter.PhoneFaxExt.Text = sqlvoter_import.FaxPhoneExt.Text;
                }
            }


        }


        /// <summary>
        /// Passes up to nineteen user-defined columns (twelve general, four decimal and three date)
        /// from the import row to the voter's matching columns through AssignIfDifferent. A column
        /// that is null on the import row leaves the voter's value as it is. Unlike the phone
        /// merge, this method adds nothing to StrLogLine, so changes to these columns leave no
        /// history text.
        /// </summary>
        public void ImportDetail_UpdateVoter_UserFields(
            ExtCore.ExtCore_SqlConn sqlconn,
            TrlCore.TrlCore_SqlTable_Voter_Import sqlvoter_import,
            ref TrlCore.TrlCore_SqlTable_Voter sqlvoter,
            ref string StrLogLine
            )
        {
         // A null import column is skipped, so only columns the import row holds reach
         // AssignIfDifferent.
         if(sqlvoter_import.User001!=null)      sqlvoter.User001.AssignIfDifferent(       sqlvoter_import.User001);
         if(sqlvoter_import.User002!=null)      sqlvoter.User002.AssignIfDifferent(       sqlvoter_import.User002);
         if(sqlvoter_import.User003!=null)      sqlvoter.User003.AssignIfDifferent(       sqlvoter_import.User003);
         if(sqlvoter_import.User004!=null)      sqlvoter.User004.AssignIfDifferent(       sqlvoter_import.User004);
         if(sqlvoter_import.User005!=null)      sqlvoter.User005.AssignIfDifferent(       sqlvoter_import.User005);
         if(sqlvoter_import.User006!=null)      sqlvoter.User006.AssignIfDifferent(       sqlvoter_import.User006);
         if(sqlvoter_import.User007!=null)      sqlvoter.User007.AssignIfDifferent(       sqlvoter_import.User007);
         if(sqlvoter_import.User008!=null)      sqlvoter.User008.AssignIfDifferent(       sqlvoter_import.User008);
         if(sqlvoter_import.User009!=null)      sqlvoter.User009.AssignIfDifferent(       sqlvoter_import.User009);
         if(sqlvoter_import.User010!=null)      sqlvoter.User010.AssignIfDifferent(       sqlvoter_import.User010);
         if(sqlvoter_import.User011!=null)      sqlvoter.User011.AssignIfDifferent(       sqlvoter_import.User011);
         if(sqlvoter_import.User012!=null)      sqlvoter.User012.AssignIfDifferent(       sqlvoter_import.User012);
         // Decimal columns use the same per-column null guard.
         if(sqlvoter_import.UserDecimal01!=null) sqlvoter.UserDecimal01.AssignIfDifferent( sqlvoter_import.UserDecimal01);
         if(sqlvoter_import.UserDecimal02!=null) sqlvoter.UserDecimal02.AssignIfDifferent( sqlvoter_import.UserDecimal02);
         if(sqlvoter_import.UserDecimal03!=null) sqlvoter.UserDecimal03.AssignIfDifferent( sqlvoter_import.UserDecimal03);
         if(sqlvoter_import.UserDecimal04!=null) sqlvoter.UserDecimal04.AssignIfDifferent( sqlvoter_import.UserDecimal04);
         // Date columns are guarded the same way, one column at a time.
         if(sqlvoter_import.UserDate1!=null)    sqlvoter.UserDate1.AssignIfDifferent(     sqlvoter_import.UserDate1);
         if(sqlvoter_import.UserDate2!=null)    sqlvoter.UserDate2.AssignIfDifferent(     sqlvoter_import.UserDate2);
         if (sqlvoter_import.UserDate3 != null) sqlvoter.UserDate3.AssignIfDifferent(sqlvoter_import.UserDate3);

        }

    }
}
