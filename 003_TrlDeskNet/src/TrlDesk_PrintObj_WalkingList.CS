using System;
using System.Collections;
using System.Drawing;

using ExtCore;
using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public class TrlDesk_PrintObj_WalkingList : ExtDesk_i_PrintIprintable
    {
        public TrlCore_Context context { get; set; } = null;
        public Boolean flgExtraLine = false;
        public Boolean flgPrintGridlines = true;
        public Boolean SetAddress = false;
        public Boolean ShowLawnSignOpt = true;
        public Boolean SetGroups = false;
        public Boolean SetIssues = false;
        public DateTime birthdate = new DateTime(0);
        public DateTime Regdate = new DateTime(0);
        public Font FontBold = null;
        public Font FontNormal = null;
        public String age;
        public String bodystyle;
        public String headertext;
        public String name;
        public String Note;
        public String party;
        public String phoneNumber;
        public String strAddress;
        public String strLogLine;
        public String TextGroups;
        public String TextIssues;
        public String TextItem1;
        public String TextItem2;
        public String TextItem3;
        public String TextItem4;
        public String TextItem5;
        public String TextItem6;
        public String TextItem7;
        public String TextLegend1;
        public String TextLegend2;
        public String TextLegend3;
        public String TextLegend4;
        public String TextLine;
        public String votepercent;
        public int ColumnCount = 3;
        public int ColumnWidth = 250;
        public TrlCore_Cache_Voter_List_Print cachevoterlistprintNote = null;
        public ArrayList VoterArry = new ArrayList();//TrlCore_Cache_Voter_List_Print
        //-------------------------------------------------------------------------
        //  Constructor
        //-------------------------------------------------------------------------
        public TrlDesk_PrintObj_WalkingList(TrlCore_Context context)
        {
            this.context = context;
        }
        //-------------------------------------------------------------------------
        //  Interface
        //-------------------------------------------------------------------------
        public void Print(ExtDesk_i_PrintElement printelement)
        {
            int i;

            try
            {
                if (flgPrintGridlines == false) printelement.AddColumnShowGridLines(false);
                switch (bodystyle)
                {
                    case "fontarial8":
                        printelement.Font(ExtDesk_Font.Arial_8pt_Regular);
                        break;
                    case "fontarial10":
                        printelement.Font(ExtDesk_Font.Arial_10pt_Regular);
                        break;
                    case "fontarial10bold":
                        printelement.Font(ExtDesk_Font.Arial_10pt_Bold);
                        break;
                    case "fontarial12":
                        printelement.Font(ExtDesk_Font.Arial_12pt_Regular);
                        break;
                    case "fontarial14bold":
                        printelement.Font(ExtDesk_Font.Arial_14pt_Bold);
                        break;
                    case "fontarial16bold":
                        printelement.Font(ExtDesk_Font.Arial_16pt_Bold);
                        break;
                    case "header":
                        printelement.AddText("Voter Walking List");
                        printelement.AddHorizontalRule();
                        break;
                    case "headernew":
                        printelement.AddText(headertext);
                        printelement.AddHorizontalRule();
                        break;
                     case "headerodd":
                        printelement.AddText("Voter Walking List - Odd Numbers");
                        printelement.AddHorizontalRule();
                        break;
                    case "headereven":
                        printelement.AddText("Voter Walking List - Even Numbers");
                        printelement.AddHorizontalRule();
                        break;
                     case "generalheaderodd":
                        printelement.AddText("List - Odd Numbers");
                        printelement.AddHorizontalRule();
                        break;
                    case "generalheadereven":
                        printelement.AddText("List - Even Numbers");
                        printelement.AddHorizontalRule();
                        break;
                   case "pagebreak":
                        printelement.AddNewPage();
                        break;
                    case "pagebreakodd":
                        printelement.AddNewPage(true);
                        break;

                    case "bodyAddress":
                        printelement.AddColumnNewRow();
                        printelement.AddHorizontalRule();
                        printelement.AddText("Address: " + strAddress);
                        printelement.AddHorizontalRule();
                        break;
                    
                    case "bodyName":
                       printelement.AddColumnText(name, 320);
                        printelement.AddColumnText(party, 75);
                        printelement.AddColumnDate(birthdate, 120);
                        printelement.AddColumnText(age, 70);
                        printelement.AddColumnText(phoneNumber, 150);
                        printelement.AddColumnNewRow();
                       break;
                    case "bodynote":
                        Console.WriteLine(ExtCore_Debug.GetSourceLoc("Print"));
                        printelement.AddText("Notes:");
                        printelement.AddTextBlock(Note, 725);
                       break;
                    case "bodyNameMedium":
                        printelement.AddHorizontalRule();
                        printelement.AddText("Address: " + strAddress);
                        printelement.AddHorizontalRule();
                        foreach (TrlCore_Cache_Voter_List_Print V in VoterArry)
                        {
                            printelement.AddColumnText(V.name, 320);
                            printelement.AddColumnText(V.party, 75);
                            printelement.AddColumnText(V.age, 30);
                            printelement.AddColumnDate(V.Regdate, 100);
                            printelement.AddColumnText(V.votepercent, 55);
                            printelement.AddColumnText(V.phoneNumber, 150);
                            foreach (String Groups in V.aryGroups)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Groups:", 60);
                                printelement.AddColumnText(Groups, 695);
                            }
                             foreach (String Issues in V.aryIssues)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Issues:", 60);
                                printelement.AddColumnText(Issues, 695);
                            }
                            printelement.AddColumnNewRow();


                        }
                        break;

                    case "bodyPlus":
                        printelement.AddHorizontalRule();
                        printelement.AddText("Address: " + strAddress);
                        printelement.AddHorizontalRule();
                        foreach (TrlCore_Cache_Voter_List_Print V in VoterArry)
                        {
                            printelement.AddColumnText(V.name, 320);
                            printelement.AddColumnText(V.party, 75);
                            printelement.AddColumnText(V.age, 30);
                            printelement.AddColumnDate(V.Regdate, 100);
                            printelement.AddColumnText(V.votepercent, 55);
                            printelement.AddColumnText(V.phoneNumber, 150);
                            if (V.flgsupport)    // "supported horizontally? then just dump the string
                            {
                                foreach (String Support in V.arySupport)
                                {
                                    printelement.AddColumnNewRow();
                                    printelement.AddColumnText(Support, 755);
                                }
                            }
                            else  // it is "supported vertically - set it up in columns
                            {
                                i = 0;
                                if (V.arySupport.Count > 0) printelement.AddColumnNewRow();
                                foreach (String Support in V.arySupport)
                                {
                                    i++;
                                    printelement.AddColumnBool(false, 50);
                                    printelement.AddColumnText(Support, 200);
                                    if (i == 3)
                                    {
                                        i = 0;
                                        printelement.AddColumnNewRow();
                                    }
                                }
                            }
                            foreach (String Groups in V.aryGroups)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Groups:", 60);
                                printelement.AddColumnText(Groups, 695);
                            }
                             foreach (String Issues in V.aryIssues)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Issues:", 60);
                                printelement.AddColumnText(Issues, 695);
                            }
                             foreach (String LawnSign in V.aryLawnSign)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Lawn Sign:", 60);
                                printelement.AddColumnText(LawnSign, 695);
                            }
                            foreach (String Volunteer in V.aryVolunteer)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Volunteer:", 60);
                                printelement.AddColumnText(Volunteer, 695);
                            }
                            foreach (String Contributions in V.aryContributions)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Contribution:", 60);
                                printelement.AddColumnText(Contributions, 695);
                            }
                            foreach (String Logs in V.aryLogs)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Log:", 60);
                                printelement.AddColumnText(Logs, 695);
                            }
                            printelement.AddColumnNewRow();
                            printelement.AddColumnText("Notes:", 60);
                            if (V.aryNote.Count == 0) printelement.AddColumnNewRow();
                            foreach (String Note in V.aryNote)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText(Note, 755);
                            }
                            printelement.AddColumnNewRow();
                        }
                        break;

                    case "addressforNotes":
                        printelement.AddHorizontalRule();
                        printelement.AddText("Address: " + strAddress);
                        printelement.AddHorizontalRule();
                        break;
                   
                    case "bodyNotes":
                        printelement.AddColumnText(cachevoterlistprintNote.name, 320);
                        printelement.AddColumnText(cachevoterlistprintNote.party, 75);
                        printelement.AddColumnText(cachevoterlistprintNote.age, 30);
                        printelement.AddColumnDate(cachevoterlistprintNote.Regdate, 100);
                        printelement.AddColumnText(cachevoterlistprintNote.votepercent, 55);
                        printelement.AddColumnText(cachevoterlistprintNote.phoneNumber, 150);
                        printelement.AddColumnNewRow();
                        break;
                    case "LabelNoteNotes":
                        printelement.AddColumnText("Notes:", 60);
                        printelement.AddColumnNewRow();
                        break;

                    case "labelLogNotes":
                        printelement.AddHorizontalRule();
                        printelement.AddText( "Log:");
                        break;

                    case "bodyLogLineNotes":
                        printelement.AddColumnText(strLogLine, 755);
                        printelement.AddColumnNewRow();
                        break;

                    case "bodyPlusChecked":
                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddText(strAddress);
                            printelement.AddHorizontalRule();
                        }
                        Boolean flg;
                        foreach (TrlCore_Cache_Voter_List_Print V in VoterArry)
                        {
                            printelement.AddColumnText(V.name, 300);
                            printelement.AddColumnText(V.party, 50);
                            printelement.AddColumnText(V.age, 30);
                            printelement.AddColumnDate(V.Regdate, 70);
                            printelement.AddColumnText(V.votepercent, 50);
                            printelement.AddColumnText(V.phoneNumber, 90);
                            printelement.AddColumnText(V.emailPrimary, 230);
                            if (V.arySupport.Count > 0)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Supports:", 75);
                                printelement.AddColumnNewRow();
                                i = 0;
                                foreach (ExtCore_Tuple tuple in V.arySupport)
                                {
                                    if (i == ColumnCount)
                                    {
                                        i = 0;
                                        printelement.AddColumnNewRow();
                                    }
                                    i++;
                                    flg = (Boolean)tuple.Object2;
                                    printelement.AddColumnText("", 5);
                                    printelement.AddColumnBool(flg, 25);
                                    printelement.AddColumnText(tuple.String1, ColumnWidth - 40);
                                    printelement.AddColumnText("", 10);
                                }
                            }
                            foreach (String Groups in V.aryGroups)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Groups:", 60);
                                printelement.AddColumnText(Groups, 695);
                            }

                            if (V.aryIssues.Count > 0)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Issues:", 75);
                                printelement.AddColumnNewRow();
                                i = 0;
                                foreach (ExtCore_Tuple tuple in V.aryIssues)
                                {
                                    if (i == ColumnCount)
                                    {
                                        i = 0;
                                        printelement.AddColumnNewRow();
                                    }
                                    i++;
                                    flg = (Boolean)tuple.Object2;
                                    printelement.AddColumnText("", 5);
                                    printelement.AddColumnBool(flg, 25);
                                    printelement.AddColumnText(tuple.String1, ColumnWidth - 40);
                                    printelement.AddColumnText("", 10);


                                }
                            }
                            if (ShowLawnSignOpt== true)
                            {
                                if (V.aryLawnSign.Count == 0)
                                {
                                    printelement.AddColumnNewRow();
                                    printelement.AddColumnText("Lawn Sign:", 80);
                                    printelement.AddColumnBool(false, 50);
                                }
                            }
                            foreach (String LawnSign in V.aryLawnSign)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Lawn Sign:", 60);
                                printelement.AddColumnText(LawnSign, 695);
                            }
                            if (V.aryVolunteer.Count > 0)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Volunteer:", 75);
                                printelement.AddColumnNewRow();
                                i = 0;
                                foreach (ExtCore_Tuple tuple in V.aryVolunteer)
                                {
                                    if (i == ColumnCount)
                                    {
                                        i = 0;
                                        printelement.AddColumnNewRow();
                                    }
                                    i++;
                                    flg = (Boolean)tuple.Object2;
                                    printelement.AddColumnText("", 5);
                                    printelement.AddColumnBool(flg, 25);
                                    printelement.AddColumnText(tuple.String1, ColumnWidth - 40);
                                    printelement.AddColumnText("", 10);


                                }
                            }
                            foreach (String Contributions in V.aryContributions)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Contribution:", 60);
                                printelement.AddColumnText(Contributions, 695);
                            }
                            foreach (String Logs in V.aryLogs)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Log:", 60);
                                printelement.AddColumnText(Logs, 695);
                            }
                            if (V.aryNote.Count > 0)
                            {
                                printelement.AddColumnNewRow();
                                printelement.AddColumnText("Notes:", 60);
                                foreach (String Note in V.aryNote)
                                {
                                    printelement.AddColumnNewRow();
                                    printelement.AddColumnText(Note, 755);
                                }
                            }
                            printelement.AddColumnNewRow();

                        }
                        break;
                    case "bodySimple":
                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddHorizontalRule();
                            printelement.Font(FontBold);
                            printelement.AddText(strAddress);
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                            printelement.AddColumnNewRow();
                        }
                        foreach (TrlCore_Cache_Voter_List_Print V in VoterArry)
                        {
                            printelement.AddColumnText(V.name, 275);
                            printelement.AddColumnText(V.party, 50);
                            printelement.AddColumnText(V.age, 30);
                            printelement.AddColumnBool(false, 100);
                            printelement.AddColumnBool(false, 100);
                            printelement.AddColumnText(V.emailPrimary, 150);
                            printelement.AddColumnText("", 115);
                            printelement.AddColumnNewRow();
                        }
                        break;
                    case "bodyCA":
                        if (strAddress != null)
                        {
                            if (flgExtraLine == true) printelement.AddColumnNewRow();
                            printelement.AddHorizontalRule();
                            printelement.Font(FontBold);
                            printelement.AddColumnText(strAddress, 355);
                            printelement.AddColumnText(TextItem1, 150);
                            printelement.AddColumnText(TextItem2, 80);
                            printelement.AddColumnText(TextItem3, 230);
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                            printelement.AddColumnNewRow();
                        }
                        foreach (TrlCore_Cache_Voter_List_Print V in VoterArry)
                        {
                            printelement.AddColumnText(V.name, 175);
                            printelement.AddColumnText(V.gender, 30);
                            printelement.AddColumnText(V.phoneNumber, 150);
                            printelement.AddColumnText( "", 465);
                            printelement.AddColumnNewRow();
                        }
                        break;

                    case "bodySimple5":
                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddHorizontalRule();
                            printelement.Font(FontBold);
                            printelement.AddText(strAddress);
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                        }
                        foreach (TrlCore_Cache_Voter_List_Print V in VoterArry)
                        {
                          printelement.AddColumnText(V.name, 275);
                            printelement.AddColumnText(V.party, 50);
                            printelement.AddColumnText(V.age, 30);
                            printelement.AddColumnBool(false, 80);
                            printelement.AddColumnBool(false, 80);
                            printelement.AddColumnBool(false, 80);
                            printelement.AddColumnBool(false, 80);
                            printelement.AddColumnBool(false, 80);
                            printelement.AddColumnText("", 65);
                            printelement.AddColumnNewRow();
                        }
                        break;

                    case "bodyAttribute5":
                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddHorizontalRule();
                            printelement.Font(FontBold);
                            printelement.AddText(strAddress);
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                        }
                        foreach (TrlCore_Cache_Voter_List_Print V in VoterArry)
                        {
                            printelement.AddColumnText(V.name, 275);
                            printelement.AddColumnText(V.party, 50);
                            printelement.AddColumnText(V.age, 30);
                            printelement.AddColumnBool(V.bool01, 80);
                            printelement.AddColumnBool(V.bool02, 80);
                            printelement.AddColumnBool(V.bool03, 80);
                            printelement.AddColumnBool(V.bool04, 80);
                            printelement.AddColumnBool(V.bool05, 80);
                            printelement.AddColumnText("", 65);
                            printelement.AddColumnNewRow();
                        }
                        break;
                     case "body6checked":
                        if (strAddress != null)
                        {
                            printelement.AddHorizontalRule();
                            printelement.AddHorizontalRule();
                            printelement.Font(FontBold);
                            printelement.AddText(strAddress);
                            printelement.Font(FontNormal);
                            printelement.AddHorizontalRule();
                        }
                        foreach (TrlCore_Cache_Voter_List_Print V in VoterArry)
                        {
                            printelement.AddColumnText(V.name, 275);
                            printelement.AddColumnText(V.phoneNumber, 90);
                            printelement.AddColumnText(V.party, 50);
                            printelement.AddColumnText(V.age, 30);
                            printelement.AddColumnText(V.gender, 30);
                            printelement.AddColumnText(V.usertext, 50);
                            printelement.AddColumnBool(false, 40);
                            printelement.AddColumnBool(false, 40);
                            printelement.AddColumnBool(false, 40);
                            printelement.AddColumnBool(false, 40);
                            printelement.AddColumnBool(false, 40);
                            printelement.AddColumnBool(false, 40);
                            printelement.AddColumnBarCode(V.voterid, 175);
                            printelement.AddColumnNewRow(20);
                            printelement.AddColumnText("", 765);
                            printelement.AddColumnText("", 175);
                            printelement.AddColumnNewRow();
                        }
                        break;
                    

                    case "staticheader":
                        printelement.AddColumnText("Name", 320);
                        printelement.AddColumnText("Party", 75);
                        printelement.AddColumnText("Age", 30);
                        printelement.AddColumnText( "Reg Date", 100);
                        printelement.AddColumnText("Vote %", 55);
                        printelement.AddColumnText("Phone Number", 150);
                        printelement.AddColumnNewRow();
                        break;

                    case "staticheaderwithemail":
                        printelement.AddColumnText("Name", 300);
                        printelement.AddColumnText("Party", 50);
                        printelement.AddColumnText("Age", 30);
                        printelement.AddColumnText( "Reg Date", 70);
                        printelement.AddColumnText("Vote %",50);
                        printelement.AddColumnText("Phone Number", 90);
                        printelement.AddColumnText("E-mail Addr", 230);
                        printelement.AddColumnNewRow();
                        break;

                    case "staticheadersimple5":
                        printelement.AddColumnText("Name", 275);
                        printelement.AddColumnText("Party", 50);
                        printelement.AddColumnText("Age", 30);
                        printelement.AddColumnText(TextItem1, 80);
                        printelement.AddColumnText(TextItem2, 80);
                        printelement.AddColumnText(TextItem3, 80);
                        printelement.AddColumnText(TextItem4, 80);
                        printelement.AddColumnText(TextItem5, 80);
                        printelement.AddColumnText(TextItem6, 65);
                        printelement.AddColumnNewRow();
                        break;

                    case "staticheader6checked":
                        if (TextLegend1.Length > 0)
                        {
                            printelement.AddColumnShowGridLines(false);
                            printelement.AddText(TextLegend1);
                        }
                        if (TextLegend2.Length > 0)
                        {
                            printelement.AddColumnShowGridLines(false);
                            printelement.AddText(TextLegend2);
                        }
                        if (TextLegend3.Length > 0)
                        {
                            printelement.AddColumnShowGridLines(false);
                            printelement.AddText(TextLegend3);
                        }
                        if (TextLegend4.Length > 0)
                        {
                            printelement.AddColumnShowGridLines(false);
                            printelement.AddText(TextLegend4);
                        }
                        if ((TextLegend1.Length > 0) || (TextLegend2.Length > 0) || (TextLegend3.Length > 0) || (TextLegend4.Length > 0)) printelement.AddColumnNewRow();


                        printelement.AddColumnText("Name", 275);
                        printelement.AddColumnText("Phone Number", 90);
                        printelement.AddColumnText("Party", 50);
                        printelement.AddColumnText("Age", 30);
                        printelement.AddColumnText("Gdr", 30);
                        printelement.AddColumnText(context.globalLabel.Voter_UserField12.Label, 50);
                        printelement.AddColumnText(TextItem1, 40);
                        printelement.AddColumnText(TextItem2, 40);
                        printelement.AddColumnText(TextItem3, 40);
                        printelement.AddColumnText(TextItem4, 40);
                        printelement.AddColumnText(TextItem5, 40);
                        printelement.AddColumnText(TextItem6, 40);
                        printelement.AddColumnNewRow();
                        printelement.AddHorizontalRule();
                        printelement.AddColumnShowGridLines(true);
                        if (flgPrintGridlines == false) printelement.AddColumnShowGridLines(false);
                        break;

                    case "staticheaderca":

                        printelement.AddColumnText(TextItem1, 820);
                        printelement.AddColumnNewRow();
                        break;

                    case "staticheaderwithemailsimple":
                        printelement.AddColumnText("Name", 275);
                        printelement.AddColumnText("Party", 50);
                        printelement.AddColumnText("Age", 30);
                        printelement.AddColumnText(TextItem1, 100);
                        printelement.AddColumnText(TextItem2, 100);
                        printelement.AddColumnText("E-mail Addr", 150);
                        printelement.AddColumnText(TextItem3, 115);
                        printelement.AddColumnNewRow();
                        break;
                    case "TextLine":
                        printelement.AddText (TextLine);
                        break;
                }
            }
            catch (Exception ex)
            {
                if (context.global.ShutdownRequested_UnableToReconnect == true) throw;
                ExtCore_Util.ProcessException(context, ex);
            }
        }
    }
}
