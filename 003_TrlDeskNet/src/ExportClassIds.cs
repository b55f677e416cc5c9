/*
 * Gives each export class a fixed integer id. Members are listed alphabetically, not by value, and
 * each sets its id explicitly.
 */
using System.Windows.Forms;
using System.Data.SqlClient;
using Microsoft.VisualBasic;
using System.Xml.Schema;

namespace TrlDeskNet {
    public enum ExportClassIds { 
    Contribution_FloridaFinance = 14135,
    Contribution_General = 6097,
    Contribution_MinnFinance2002 = 7068,
    Deposit_MinnFinance2002 = 7113,
    Deposit_ThankYouList = 7131,
    Expenditure_FloridaFinance = 14137,
    /// <summary>
    /// ExportALL is an ordinary member: the enum has no Flags attribute, so its id is not a set of
    /// the others.
    /// </summary>
    ExportALL = 15408,
    LawnSignList = 7119,
    Utilities = 7190,
    VoterList_Choose = 8752,
    VoterList_ContactInfo = 12750,
    VoterList_html = 7020,
    VoterList_Large = 7197,
    VoterList_NCOA = 12737,
    VoterList_TabDelimited = 7039,
    VoterList_TabDelimited_Mail = 10102,
}
}
