/*
 * Shows a read-only grid of the other current residents linked to one address. Prepare builds the
 * query columns and the grid once. Each Load call then filters by address, leaves out VoterId and
 * rows flagged former, and sets the sort order. It hands the prepared table to a modal loading
 * dialog, then writes the row count into the caption. Prepare must run before Load, because the
 * query object and the grid are both created there.
 */
using ExtCore;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;
using TrlDeskNet;

namespace TrlDeskNet
{
    public class TrlDesk_GroupPanel_VoterAddress_Voter : ExtDesk_GroupPanel
    {
        ExtDesk_DataGridUnit Datagridunit;

        /// <summary>
        /// Holds the address last passed to Load. It stays 0 until a Load call reaches its end.
        /// </summary>
        public int AddressIDLoaded = 0;
        /// <summary>
        /// Load leaves this contact out of the list, so set it before calling Load. With the
        /// default 0, only rows whose contact ID is 0 are excluded.
        /// </summary>
        public int VoterId = 0;

        public new TrlCore_Context context
        {
            get
            {
                return (TrlCore_Context)base.context;
            }
        }

        public TrlCore_SqlTable_VoterAddress sqlvoteraddress;

        /// <summary>
        /// The window the grid reports through; set by the caller before Prepare.
        /// </summary>
        public ExtDesk_Form formParent { get; set; }

        public TrlDesk_GroupPanel_VoterAddress_Voter(TrlCore_Context context) : base(context, ExtDesk_Icon.users24)
        {
        }

        /// <summary>
        /// Builds the residents grid once; Load fills it for an address.
        /// </summary>
        public void Prepare()
        {
            Text = "Other " + context.global.VoterTitlePlural;

            // The query joins the address link table to voter records. Both the link's ContactId
            // and the voter's ContactId are selected, and the grid shows the voter's one.
            sqlvoteraddress = new TrlCore_SqlTable_VoterAddress(context);
            sqlvoteraddress.Join_Voter();
            sqlvoteraddress.SelectColumn(sqlvoteraddress.AddressId);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.ContactId);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.sqlvoter.ContactId);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.sqlvoter.LastName);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.sqlvoter.FirstName);
            sqlvoteraddress.SelectColumn(sqlvoteraddress.sqlvoter.MiddleName);
            sqlvoteraddress.CreateDataTable();
            sqlvoteraddress.SetOwner(panelformParent);

            // The grid is created inside an opened layout, which is closed only after every column
            // and handler is in place.
            ExtDesk_Layout layout = OpenLayout();
            Datagridunit = layout.CreateDataGridUnit(500, 150);
            Datagridunit.frmParent = formParent;
            Datagridunit.PrepareBase();
            Datagridunit.SetDataSource(sqlvoteraddress);
            // ID and last name are link columns, first and middle names are plain text, and the
            // whole grid is read-only.
            Datagridunit.CreateLinkColumn(sqlvoteraddress.sqlvoter.ContactId, context.global.VoterTitle + " ID", 60);
            Datagridunit.CreateLinkColumn(sqlvoteraddress.sqlvoter.LastName, "Last Name", 120);
            Datagridunit.CreateTextBoxColumn(sqlvoteraddress.sqlvoter.FirstName, "First Name", 120);
            Datagridunit.CreateTextBoxColumn(sqlvoteraddress.sqlvoter.MiddleName, "Middle Name", 80);
            Datagridunit.ReadOnly = true;
            Datagridunit.PrepareHandlers();
            CloseLayout();
        }

        public void Load(int intAddressId)
        {
            // The query is cleared before the conditions are added, so each Load builds its filter
            // for the given address anew. For example, address 42 with VoterId 7 selects every
            // non-former link row at address 42 whose contact is not 7.
            sqlvoteraddress.SqlClear();
            sqlvoteraddress.AltWhere(sqlvoteraddress.AddressId, "=", intAddressId);
            sqlvoteraddress.AltWhereAnd(sqlvoteraddress.ContactId, "<>", VoterId);
            sqlvoteraddress.AltWhereAnd(sqlvoteraddress.Flag_Former, "=", false);

            // When UseQ is set, the sort uses the voter name column objects; otherwise a fixed
            // order string is assigned.
            if (context.UseQ)
                sqlvoteraddress.SetOrder(
                    sqlvoteraddress.sqlvoter.LastName,
                    sqlvoteraddress.sqlvoter.FirstName,
                    sqlvoteraddress.sqlvoter.MiddleName
                );
            else
                sqlvoteraddress.strOrder = "CL005505,CL005506,CL005507";

            // Loading runs through a modal dialog that receives the prepared table. The caption
            // below reads sqlvoteraddress.dtable only after that dialog has closed and freed its
            // resources.
            TrlDesk_Compact_LoadOtherVoters panel = new TrlDesk_Compact_LoadOtherVoters(context, this);
            panel.sqlvoteraddress = sqlvoteraddress;
            panel.LaunchAsModalDialog();
            panel.FreeResources();

            AddressIDLoaded = intAddressId;
            // For example, a plural title of "Voters" with 3 rows gives "Other voters [3 records
            // found]".
            Datagridunit.labelCaption.Text = "Other " + context.global.VoterTitlePlural.ToLower() + " [" + sqlvoteraddress.dtable.Rows.Count.ToString() + " records found]";
        }

    }//eoclass




}
