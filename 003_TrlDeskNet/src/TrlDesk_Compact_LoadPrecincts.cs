/*
 * Loads precincts into a sqlprecinct table supplied by the caller, filtered either by ward or by a
 * precinct-name prefix. The search is reset first, and at most one filter is added before SqlLoad
 * runs.
 */
using ExtCore;
using TrlDeskNet;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadPrecincts : TrlDesk_Panel_Load
    {
        //================================================================================
        //
        // Local Object Definitions
        //
        //================================================================================
        public int WardId { get; set; } = 0;
        public string PrecinctName { get; set; } = "";

        public TrlCore_SqlTable_Precinct sqlprecinct { get; set; }

        //================================================================================
        //
        // Constructor and Initializer
        //
        //================================================================================
        public TrlDesk_Compact_LoadPrecincts(TrlCore_Context context, Control controlOwner) :
                base(context, controlOwner)
        {
            WindowId = 57702;
            WindowPreferenceVersion = 1;             // Forms are reinitialized on window preference version change.

            Text = "Load Precincts";
        } // end constructor

        public override void LoadData()
        {
            // Reset before any condition is added, so each load starts from a fresh search.
            sqlprecinct.InitializeSearch();

            // WardId takes precedence: when it is nonzero, PrecinctName is ignored. When both keep
            // their defaults (0 and ""), no condition is added.
            if (WardId != 0)
                sqlprecinct.AltWhere(sqlprecinct.WardId, "=", WardId);
            else if (PrecinctName != "")
                sqlprecinct.AltWhere(sqlprecinct.PrecinctName, " LIKE ", PrecinctName + "%");

            sqlprecinct.SqlLoad();

        } // end LoadData
    } // TrlDesk_Compact_LoadPrecincts
} // TrlDeskNet
