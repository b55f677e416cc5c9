using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    /// <summary>
    /// Lists the current residents at one address other than the voter being viewed, with a caption
    /// giving how many were found.
    /// </summary>
    public class TrlDesk_GroupPanel_VoterAddress_Voter : ExtDesk_GroupPanel
    {
        ExtDesk_DataGridUnit Datagridunit;

        public int AddressIDLoaded = 0;
        public int VoterId = 0;

        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlCore_SqlTable_VoterAddress sqlvoteraddress;

        public TrlDesk_GroupPanel_VoterAddress_Voter(TrlCore_Context context) : base(context, ExtDesk_Icon.users24)
        {
        }

        public void Load(int intAddressId)
        {
            sqlvoteraddress.SqlClear();
            sqlvoteraddress.AltWhere(sqlvoteraddress.AddressId, "=", intAddressId);
            // VoterId must be set before Load is called, or it stays 0 and excludes no one.
            sqlvoteraddress.AltWhereAnd(sqlvoteraddress.ContactId, "<>", VoterId);
            sqlvoteraddress.AltWhereAnd(sqlvoteraddress.Flag_Former, "=", false);

            if (context.UseQ)
                sqlvoteraddress.SetOrder(
                    sqlvoteraddress.sqlvoter.LastName,
                    sqlvoteraddress.sqlvoter.FirstName,
                    sqlvoteraddress.sqlvoter.MiddleName
                );
            else
                sqlvoteraddress.strOrder = "CL005505,CL005506,CL005507";

            // The query runs inside a modal dialog, so the caption below reads rows only after the
            // dialog has closed.
            TrlDesk_Compact_LoadOtherVoters panel = new TrlDesk_Compact_LoadOtherVoters(context, this);
            panel.sqlvoteraddress = sqlvoteraddress;
            panel.LaunchAsModalDialog();
            panel.FreeResources();

            // Recorded only after loading, so it holds the address last loaded.
            AddressIDLoaded = intAddressId;
            Datagridunit.labelCaption.Text = "Other " + context.global.VoterTitlePlural.ToLower() + " [" + sqlvoteraddress.dtable.Rows.Count.ToString() + " records found]";
        }

    }//eoclass




}
