using System;

using ExtCore;

namespace TrlCore
{
    /// <summary>
    /// Code mappings of the voter import, shared with the desktop import screen.
    /// </summary>
    public partial class TrlCore_VoterImport : TrlCore_ImportBase
    {
        /// <summary>
        /// This maps the exact text of a known type number to that number. Anything else, including
        /// padded text such as " 1" or an empty string, returns 0.
        /// </summary>
        public static int ImportDetail_EntityType(string str) {
            switch (str) {
            case "9": return 9;
            case "6": return 6;
            case "10": return 10;
            case "3": return 3;
            case "5": return 5;
            case "11": return 11;
            case "12": return 12;
            case "1": return 1;
            case "8": return 8;
            case "13": return 13;
            case "2": return 2;
            case "4": return 4;
            case "20": return 20;
            case "7": return 7;
            case "101": return 101;
            case "100": return 100;
            default: return 0; }
        }

        /// <summary>
        /// This overload always runs the interactive variant.
        /// </summary>
        public string ImportDetail_Party(string strParty) {
            return ImportDetail_Party(ArrayParty, strParty, true); }

        /// <summary>
        /// Input is upper-cased before matching, so "democrat" and "Democrat" both give "DEM".
        /// Single letters are state-style codes and map to parties that do not always share the
        /// letter: "T" gives LIB, "M" gives REF and "X" gives "TX ".
        /// </summary>
        public static string ImportDetail_Party(ExtCore_ArrayList ArrayParty, string strParty, bool FlgInteractive) {
            String StrName = "";
            switch (strParty.ToUpper()) {
            case "AMERICAN INDEPENDENT CONSERVATIVE": StrName = "AIC"; break;

            case "AMERICAN INDEPENDENT PARTY":
            case "AMERICAN IND PARTY":
            case "AMERICAN INDEPENDENT":
            case "E": StrName = "AIP"; break;

            case "AMERICAN PARTY": StrName = "AMP"; break;
            case "AMERICAN PEOPLE'S FREEDOM PARTY": StrName = "APF"; break;

            case "AMERICAN CHRISTIAN PARTY": StrName = "ACP"; break;

            case "CITIZENS' PARTY":
            case "CIT": StrName = "CIT"; break;

            case "COMMANDMENTS PARTY": StrName = "CMD"; break;
            case "COMMONWEALTH PARTY OF THE U.S.": StrName = "CMP"; break;

            case "COMMUNIST PARTY":
            case "COM": StrName = "COM"; break;

            case "CITIZEN'S PARTY OF NM": StrName = "CNM"; break;

            case "CONSERVATIVE PARTY":
            case "C":
            case "CRV": StrName = "CRV"; break;

            case "CONSTITUTION":
            case "CONSTITUTIONAL":
            case "CONSTITUTION PARTY":
            case "CST": StrName = "CST"; break;

            case "DEMOCRATIC/CONSERVATIVE": StrName = "D/C"; break;

            case "DEMOCRATIC PARTY":
            case "DEMOCRATIC":
            case "DEMOCRAT":
            case "DEM":
            case "D": StrName = "DEM"; break;

            case "DEMOCRATIC-FARM-LABOR":
            case "DFL": StrName = "DFL"; break;

            case "FIRST NM PARTY": StrName = "FNP"; break;
            case "FREEDOM LABOR PARTY": StrName = "FLP"; break;

            case "GREEN PARTY":
            case "NM GREEN PARTY":
            case "GREEN":
            case "GRE":
            case "G": StrName = "GRE"; break;

            case "GEORGE WALLACE PARTY": StrName = "GWP"; break;
            case "HUMAN RIGHTS PARTY": StrName = "HRP"; break;

            case "INDEPENDENT COALITION PARTY":
            case "IND COALITION PARTY": StrName = "ICP"; break;

            case "INDEPENDENT AMERICAN PARTY":
            case "INDEPENDENT AMERICAN": StrName = "IAP"; break;

            case "INDEPENDENT CONSERV. DEMOCRATIC": StrName = "ICD"; break;
            case "INDUSTRIAL GOVERNMENT PARTY": StrName = "IGD"; break;

            case "INDEPENDENT":
            case "INDEPENDENT/ DTS":
            case "INDEPENDENT PARTY OF NEW MEXI":
            case "IND":
            case "I": StrName = "IND"; break;

            case "U.S. LABOR PARTY": StrName = "LAB"; break;

            case "LIBERAL PARTY":
            case "LBL":
            case "L": StrName = "LBL"; break;

            case "LABOR PARTY": StrName = "LBR"; break;
            case "LIBERTY UNION PARTY": StrName = "LBU"; break;
            case "LESS FEDERAL TAXES": StrName = "LFT"; break;

            case "LIBERTARIAN":
            case "LIBERTARIAN PARTY":
            case "T": StrName = "LIB"; break;

            case "LA RAZA UNIDA":
            case "LA RAZA UNIDA DEL NUEVE": StrName = "LRU"; break;

            case "NM ALLIANCE PARTY": StrName = "NAP"; break;

            case "NATIONAL DEMOCRATIC PARTY": StrName = "NDP"; break;

            case "NATURAL LAW PARTY":
            case "NATURAL LAW PARTY OF NM":
            case "NATURAL LAW":
            case "NLP":
            case "W": StrName = "NLP"; break;

            case "IND NEW MEXICAN PARTY": StrName = "NMI"; break;

            case "NONE":
            case "NON-PARTISAN":
            case "N":
            case "U": StrName = "NNE"; break;

            case "OTHER":
            case "O": StrName = "OTH"; break;

            case "PEACE AND FREEDOM":
            case "PEACE & FREEDOM":
            case "PEACE & FREEDOM PARTY":
            case "P": StrName = "PAF"; break;

            case "PEOPLE'S CONSTITUTIONAL PARTY": StrName = "PCP"; break;
            case "PEACE FREEDOM PARTY": StrName = "PFD"; break;

            case "NEW PARTY OF NM": StrName = "PNM"; break;

            case "PEOPLE OVER POLITICS": StrName = "POP"; break;
            case "PROTEST, PROGRESS, DIGNITY": StrName = "PPD"; break;

            case "PEOPLE'S PARTY": StrName = "PPY"; break;
            case "PROHIBITION PARTY":
            case "PROHIBITIONIST PARTY": StrName = "PRO"; break;

            case "REFORM PARTY":
            case "REFORM PARTY OF NM":
            case "REFORM":
            case "RFM":
            case "M": StrName = "REF"; break;

            case "REPUBLICAN PARTY":
            case "REPUBLICAN":
            case "RPM":
            case "R": StrName = "REP"; break;

            case "RIGHT TO LIFE":
            case "F": StrName = "RTL"; break;

            case "RAZA UNIDA PARTY": StrName = "RUP"; break;

            case "SOCIALIST LABOR PARTY": StrName = "SLP"; break;
            case "NM SOCIALIST PARTY": StrName = "SNM"; break;
            case "SOCIALIST PARTY U.S.A.": StrName = "SUS"; break;

            case "SOCIALIST WORKERS PARTY":
            case "SWP":
            case "S": StrName = "SWP"; break;

            case "THEO-DEM": StrName = "THD"; break;

            case "TAXPAYERS WITHOUT REPRESENTATION":
            case "TWR": StrName = "TWR"; break;

            case "TAXPAYERS":
            case "NM TAXPAYER'S PARTY":
            case "X": StrName = "TX "; break;

            case "U.S. PEOPLE'S PARTY": StrName = "USP"; break;

            case "WORKING FAMILIES":
            case "WFP": StrName = "WFP"; break;

            case "WORKER'S WORLD PARTY": StrName = "WWP"; break;

            case "UNK":
            case "UNKNOWN":
            case "UNAFFILIATED":
            case "DECLINES TO STATE":
            case "DECLINED TO STATE": StrName = "UNK"; break;

            // An unmatched value is returned as given, in its original case. If it is longer than
            // three characters, it is first looked up in ArrayParty by exact, case-sensitive match
            // on String1, and the first match's String2 is returned. Values of three characters or
            // fewer are never looked up, so "xyz" stays "xyz".
            default: StrName = strParty;
                if (StrName.Length > 3) {
                    // When ArrayParty is null, a long unmatched name is returned unchanged.
                    if (ArrayParty != null)  {
                        foreach (ExtCore_Tuple str in ArrayParty) {
                            if (str.String1 == StrName) {
                                StrName = str.String2;
                                return StrName; }}}
                    }
                break; }
            return StrName; }
    }
}
