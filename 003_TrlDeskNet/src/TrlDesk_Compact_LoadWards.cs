/*
 * Loads the wards of one city into a sqlward table supplied by the caller. LoadData adds a CityId
 * condition and runs SqlLoad, so CityId and sqlward must be set first.
 */
using ExtCore;
using TrlDeskNet;
using ExtDeskNet;
using System;
using System.Windows.Forms;
using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_Compact_LoadWards : TrlDesk_Panel_Load
    {
        //================================================================================
        //
        // Local Object Definitions
        //
        //================================================================================
        public int CityId { get; set; }

        public TrlCore_SqlTable_Ward sqlward;

        //================================================================================
        //
        // Constructor and Initializer
        //
        //================================================================================
        public TrlDesk_Compact_LoadWards(TrlCore_Context context, Control controlOwner) :
               base(context, controlOwner)
        {
            WindowId = 57703;
            WindowPreferenceVersion = 1;             // Forms are reinitialized on window preference version change.

            Text = "Load Wards";
        } // end constructor

        public override void LoadData()
        {
            // CityId defaults to 0 if it was never set, which filters on city 0.
            sqlward.AltWhere(sqlward.CityId, "=", CityId);
            sqlward.SqlLoad();
        }
    } // TrlDesk_Compact_LoadWards
} // TrlDeskNet
