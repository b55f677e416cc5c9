using System;
using ExtCore;

namespace ExtDeskNet
{
    /// <summary>
    /// Holds paired column-name and id constants for the generic search unit; it has no instance
    /// state, so the empty constructor does nothing.
    /// </summary>
    public class ExtDesk_SearchUnitGeneric
    {

        // *** *** *** *** *** constructor *** *** *** *** ***

        public ExtDesk_SearchUnitGeneric()
        {
        }

        // *** *** *** *** *** _CL_Control *** *** *** *** ***

        /// <summary>
        /// Column Name cs007737 -- "Control" for item "ctlName".<br/>
        /// English (United States)<br/>
        /// </summary>
        public static readonly String _CL_Control = "CL007737";
        /// <summary>
        /// Each id repeats the digits of its column name with leading zeros dropped, e.g.
        /// "CL007737" gives 7737; change both together or they no longer match.
        /// </summary>
        public static readonly int _ID_Control = 7737;

        // *** *** *** *** *** _CL_DescObj *** *** *** *** ***

        /// <summary>
        /// Column Name cs045970 -- "Desc Obj (descobj)" for item "descobj".<br/>
        /// English (United States)<br/>
        /// </summary>
        public static readonly String _CL_DescObj = "CL045970";
        /// <summary>
        /// Same pairing: "CL045970" gives 45970.
        /// </summary>
        public static readonly int _ID_DescObj = 45970;

        // *** *** *** *** *** _CL_DisplayName *** *** *** *** ***

        /// <summary>
        /// Column Name cs007746 -- "Display Name" for item "DisplayName".<br/>
        /// English (United States)<br/>
        /// </summary>
        public static readonly String _CL_DisplayName = "CL007746";
        /// <summary>
        /// Same pairing: "CL007746" gives 7746.
        /// </summary>
        public static readonly int _ID_DisplayName = 7746;

        // *** *** *** *** *** _CL_Include *** *** *** *** ***

        /// <summary>
        /// Column Name cs007740 -- "Include" for item "Include".<br/>
        /// English (United States)<br/>
        /// </summary>
        public static readonly String _CL_Include = "CL007740";
        /// <summary>
        /// Same pairing: "CL007740" gives 7740.
        /// </summary>
        public static readonly int _ID_Include = 7740;

        // *** *** *** *** *** _CL_Name *** *** *** *** ***

        /// <summary>
        /// Column Name cs007724 -- "Name" for item "Name".<br/>
        /// English (United States)<br/>
        /// </summary>
        public static readonly String _CL_Name = "CL007724";
        /// <summary>
        /// Same pairing: "CL007724" gives 7724.
        /// </summary>
        public static readonly int _ID_Name = 7724;

        // *** *** *** *** *** _CL_Text *** *** *** *** ***

        /// <summary>
        /// Column Name cs007747 -- "Text" for item "Text".<br/>
        /// English (United States)<br/>
        /// </summary>
        public static readonly String _CL_Text = "CL007747";
        /// <summary>
        /// Same pairing: "CL007747" gives 7747.
        /// </summary>
        public static readonly int _ID_Text = 7747;

    }

}
