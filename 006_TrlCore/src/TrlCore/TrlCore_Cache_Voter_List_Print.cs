/*
 * Holds the values gathered for one voter's line in a printed voter list: string, flag and date
 * fields, plus ArrayList collections for related records. Nothing is computed here, because the
 * constructor only stores the context and callers fill every field.
 */
using System;
using System.Collections;

using ExtCore;

namespace TrlCore
{
    public class TrlCore_Cache_Voter_List_Print
    {
        public TrlCore_Context context;

        /// <summary>
        /// Each ArrayList is created empty when the object is built, so callers can add to it
        /// without a null check.
        /// </summary>
        public ArrayList aryAttributeFlags = new ArrayList();
        public ArrayList aryContributions = new ArrayList();
        public ArrayList aryGroups = new ArrayList();
        public ArrayList aryIssues = new ArrayList();
        public ArrayList aryLawnSign = new ArrayList();
        public ArrayList aryLogs = new ArrayList();
        public ArrayList aryNote = new ArrayList();
        public ArrayList arySupport = new ArrayList();
        public ArrayList aryVolunteer = new ArrayList();

        /// <summary>
        /// All bool fields default to false until set.
        /// </summary>
        public bool BirthDateMissing;
        public bool bool01;
        public bool bool02;
        public bool bool03;
        public bool bool04;
        public bool bool05;
        public bool flgsupport;

        /// <summary>
        /// birthdate and Regdate hold DateTime.MinValue until assigned.
        /// </summary>
        public DateTime birthdate;
        public DateTime Regdate;
        /// <summary>
        /// Unlike the lists above, aryData is not initialized and remains null until a caller
        /// assigns it.
        /// </summary>
        public ExtCore_ArrayList aryData;

        /// <summary>
        /// Values such as age, votepercent and the UserDate and UserDecimal fields are held as
        /// strings, so any formatting or conversion happens before they are stored here.
        /// </summary>
        public string affidavitnumber;
        public string age;
        public string emailAlt;
        public string emailPrimary;
        public string gender;
        public string name;
        public string party;
        public string phoneNumber;
        public string UserDate01;
        public string UserDate02;
        public string UserDate03;
        public string UserDecimal01;
        public string UserDecimal02;
        public string UserDecimal03;
        public string usertext;
        public string UserText01;
        public string UserText02;
        public string UserText03;
        public string UserText04;
        public string UserText05;
        public string UserText06;
        public string UserText07;
        public string UserText08;
        public string UserText09;
        public string UserText10;
        public string UserText11;
        public string UserText12;
        public string votepercent;
        public string voterid;
        public string voternumber;

        public TrlCore_Cache_Voter_List_Print(TrlCore_Context context)
        {
            this.context = context;
        }
    }
}
