/*
 * Builds a printable card for one voter, or one card for each included voter in a list, from
 * database rows. The constructor sets up the queries for the voter, contributions, log entries,
 * election history and lawn signs. A static Launch method asks the user through a modal dialog
 * which sections to include, copies those choices into the document, reads the voter by contact id
 * and calls Run. Run turns the data into an ordered series of print objects, each a label, a body
 * block or a single wrapped line, and the body objects share one cache of the voter's data; Launch
 * then previews or prints the document. Text measuring and word wrapping use the parent form's
 * graphics, so frmParent must be set before Run.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing.Printing;
using System.Windows.Forms;
using ExtCore;
using TrlCore;
using ExtDeskNet;
using System.Drawing;


namespace TrlDeskNet
{
    /// <summary>
    /// Each instance holds exactly one voter's card; printing a list creates a new instance for
    /// every included voter.
    /// </summary>
    public class TrlDesk_PrintDoc_Voter_Card : TrlDesk_PrintDocument
    {

      /// <summary>
      /// Log type list taken from the print dialog; Run calls it whether or not any log flag is
      /// set, so it must be assigned before Run.
      /// </summary>
      ExtDesk_CheckedListPanel    ctlLogNote_Type;                

	  /// <summary>
	  /// Query objects owned by this document; Run clears and reloads the contribution, log and
	  /// lawn sign tables for the contact id held in sqlvoterPrint.
	  /// </summary>
	  TrlCore_SqlTable_Contribution	sqlcontribution;
	  TrlCore_SqlTable_Log			sqllog;
	  /// <summary>
	  /// Holds the single voter row; Launch must SqlRead it before Run, because every other load in
	  /// Run is keyed by its ContactId.
	  /// </summary>
	  public  TrlCore_SqlTable_Voter	sqlvoterPrint;
	  TrlCore_SqlTable_VoterElection	sqlvoterelection;
	  TrlCore_SqlTable_VoterHistory	sqlvoterhistory;
	  TrlCore_SqlTable_VoterLawnSign	sqlvoterlawnsign;

	  /// <summary>
	  /// Returns the base context cast to TrlCore_Context; the constructor only accepts that type,
	  /// so the cast holds for instances built here.
	  /// </summary>
	  public TrlCore_Context context
	  { 
		get	{return((TrlCore_Context)base.context);} 
		}

	  /// <summary>
	  /// Section switches; Launch copies them from the dialog's checkboxes, and Run reads them to
	  /// decide which optional sections to add.
	  /// </summary>
	  private	bool	flgLogNote_Note	    {get ; set ; }
      private	bool	flgLogNote_Private	{get ; set ; }
	  private	bool	flgPrintContribution{get ; set ; }
	  private	bool	flgPrintElection    {get ; set ; }
	  private	bool	flgPrintGroup		{get ; set ; }
	  private	bool	flgPrintIssue		{get ; set ; }
	  private	bool	flgPrintLawnSign    {get ; set ; }
	  private	bool	flgPrintNote		{get ; set ; }
	  private	bool	flgPrintParty		{get ; set ; }
	  private	bool	flgPrintSupport		{get ; set ; }
	  private	bool	flgPrintVolunteer   {get ; set ; }

        public TrlDesk_PrintDoc_Voter_Card(TrlCore_Context context): base(context)
        {
	      sqlcontribution	  = new TrlCore_SqlTable_Contribution(context);
	      sqllog			  = new TrlCore_SqlTable_Log(context,true);
	      sqlvoterPrint	      = new TrlCore_SqlTable_Voter(context);
	      sqlvoterelection	  = new TrlCore_SqlTable_VoterElection(context); 
          sqlvoterhistory	  = new TrlCore_SqlTable_VoterHistory(context);
	      sqlvoterlawnsign	  = new TrlCore_SqlTable_VoterLawnSign(context);
		  // Address columns are added after SelectAll so that each lawn sign row also carries the
		  // street and precinct that Run prints.
		  sqlvoterlawnsign.JoinOuter_Address();

		  sqlvoterlawnsign.SelectAll();
		  sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.Street);
		  sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.Street2);
		  sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.City);
		  sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.State);
		  sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.ZipCode);
		  sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.PrecinctCode);
		  sqlvoterlawnsign.SelectColumn(sqlvoterlawnsign.sqladdress.PrecinctName);

	    	// Both values are assigned before ProcessPreferences is called.
	    	ReportId				= 53224;
	    	ReportPreferenceVersion = 1;
	    	ProcessPreferences();


		  sqlvoterPrint.JoinOuter_HomeAddress();

		  sqlvoterPrint.SelectColumn(sqlvoterPrint.ContactId);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.Title);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.FirstName);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.MiddleName);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.LastName);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.Suffix);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.NickName);
		  // Notes feeds the note section of Run; ContactId keys all the per-voter loads.
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.Notes);

		  sqlvoterPrint.SelectColumn(sqlvoterPrint.PhoneHome);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.PhoneHomeExt);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.PhoneCell);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.PhoneCellExt);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.PhoneAlt);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.PhoneAltExt);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.PhoneBus);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.PhoneBusExt);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.PhoneBusFax);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.PhoneBusFaxExt);

	      sqlvoterPrint.SelectColumn(sqlvoterPrint.EmailListFlag);
	      sqlvoterPrint.SelectColumn(sqlvoterPrint.AltEmailListFlag);
	      sqlvoterPrint.SelectColumn(sqlvoterPrint.EmailAddress);
	      sqlvoterPrint.SelectColumn(sqlvoterPrint.AltEmailAddress);
	      sqlvoterPrint.SelectColumn(sqlvoterPrint.EmailNote);
	      sqlvoterPrint.SelectColumn(sqlvoterPrint.AltEmailNote);
		  
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.BirthDate);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.RegistrationDate);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.Sex);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.FamilySize);  
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.Family);  
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.VoteHistoryPercent);  
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.Party);  
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.Employer);  
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.Occupation);  

		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.Street);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.Street2);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.Street3);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.City);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.State);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.ZipCode);
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.County);    
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.LD);  
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.CD);  
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.PrecinctName);  
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.PrecinctCode);   
		  sqlvoterPrint.SelectColumn(sqlvoterPrint.sqladdressHome.VoterWardCode);  

		  // The committee join and its column are added only when the database has multiple
		  // non-affiliated committees; Run checks the same condition before printing
		  // CommitteeName, so the two checks must stay in step.
		  if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees)
				sqlcontribution.JoinOuter_Committee();

		  sqlcontribution.SelectAll();

		  if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees)
				sqlcontribution.SelectColumn(sqlcontribution.sqlcommittee.CommitteeName);


        }
	  /// <summary>
	  /// Prints or previews the card for the voter with id intId, after the user picks sections in
	  /// the print dialog.
	  /// </summary>
	  public static void Launch(TrlCore_Context context,int intId,bool flgPreviewBeforePrinting, ExtDesk_Form formParent)
	  {
		   TrlDesk_PrintDoc_Voter_Card    rpt = new TrlDesk_PrintDoc_Voter_Card(context);

		   rpt.IsReport = false;
		   rpt.isStaticHeader = true; 

		   rpt.frmParent		= formParent;
           String	s;
		   // A zero or negative id shows an error and returns before the dialog is opened.
		   if (!(intId > 0))
			{         s = "";
			          s = "This function will not work until " + context.global.VoterTitle + " id is set.  Click Create or Apply.";  
                     ExtDesk_Util.DisplayError(s);    
				 	return;
			}
		   TrlDesk_Compact_Print_Voter    f = new TrlDesk_Compact_Print_Voter(context,formParent);

		   f.LaunchAsModalDialog();

		   try
		   {
		   // Returning here still runs the finally block, so the dialog's resources are freed on
		   // cancel too.
		   if (f.DialogResult == DialogResult.Cancel)
				return;

		   		rpt.flgPrintContribution = f.ctlPrintContribution.Checked;
		   		rpt.flgPrintLawnSign = f.ctlPrintLawnSign.Checked;
				rpt.flgPrintGroup = f.ctlPrintGroup.Checked;
				rpt.flgPrintIssue = f.ctlPrintIssue.Checked;
				rpt.flgPrintParty = f.ctlPrintParty.Checked;
				rpt.flgPrintNote  = f.ctlPrintNote.Checked;
				rpt.flgPrintSupport = f.ctlPrintSupport.Checked;
				rpt.flgPrintVolunteer = f.ctlPrintVolunteer.Checked;

				// The dialog's own list is kept; it is read only during Run, which finishes before
				// FreeResources runs in the finally block.
				rpt.ctlLogNote_Type = f.ctlLogNote_Type;
				rpt.flgLogNote_Private  = f.ctlLogNote_Private.Checked;

	  		// The voter must be read before Run, which loads every other table by this row's
	  		// ContactId.
	  		rpt.sqlvoterPrint.SqlRead(null, intId);

				// Joins history to elections so each history row carries ElectionName for the
				// election section.
				rpt.sqlvoterhistory.Join(rpt.sqlvoterelection,rpt.sqlvoterhistory.VoterElectionId, rpt.sqlvoterelection.VoterElectionId);
				rpt.sqlvoterhistory.SelectColumn(rpt.sqlvoterhistory.sqlvoterelection.ElectionName); 

      	  // A true result from Run ends Launch without previewing or printing.
      	  if (rpt.Run())
				return;


	  	  if (flgPreviewBeforePrinting) 
		   {   
		      ExtDesk_Card_PrintPreview		frm2	= new ExtDesk_Card_PrintPreview(context,rpt.frmParent,"");
			  frm2.ctlPrintPreview.Document = rpt;
			  rpt.frmParent.CallDialogDepending(frm2);
		   }
		  else
		   {
			rpt.Print();
		   }
		   }
		   finally
		   {
			f.FreeResources();
		   }

		}

	  /// <summary>
	  /// Prints or previews one card for each included row of sqlvoter; the user answers the dialog
	  /// once for the whole list.
	  /// </summary>
	  public static void Launch(TrlCore_Context context,TrlCore_SqlTable_Voter sqlvoter, bool flgPreviewBeforePrinting, ExtDesk_Form formParent)
	  {
		   TrlDesk_PrintDoc_Voter_Card    rpt = new TrlDesk_PrintDoc_Voter_Card(context);
           String	s;
		   // An empty list shows an error and returns before the dialog opens.
		   if (!(sqlvoter.dtable.Rows.Count > 0 ))
			{         s = "";
			          s = "This function will not work with out " + context.global.VoterTitle + " list set.";  
                     ExtDesk_Util.DisplayError(s);    
				 	return;
			}
		   TrlDesk_Compact_Print_Voter    f = new TrlDesk_Compact_Print_Voter(context,formParent);

		   f.LaunchAsModalDialog();

		   try
		   {
		   if (f.DialogResult == DialogResult.Cancel)
				return;

		   int  ii = 0;
		   // ii only advances through the explicit increments, once on the skip path and once
		   // after a card is handled.
		   while (ii < sqlvoter.dtable.Rows.Count)
			{
				sqlvoter.GetData(ii);
				if (!(sqlvoter.RowIncluded ))
					{
						ii++;
						continue;
					}

				// A fresh document for each voter keeps queries, print objects and the cache from
				// carrying over; the instance made at the start of the method is replaced here.
				rpt = new TrlDesk_PrintDoc_Voter_Card(context);
	  			rpt.sqlvoterPrint.SqlRead(null, sqlvoter.ContactId.Data);

		   		rpt.IsReport = false;
		   		rpt.isStaticHeader = true;
		   		rpt.frmParent =  formParent;

		   		rpt.flgPrintContribution = f.ctlPrintContribution.Checked;
		   		rpt.flgPrintLawnSign = f.ctlPrintLawnSign.Checked;
				rpt.flgPrintGroup = f.ctlPrintGroup.Checked;
				rpt.flgPrintIssue = f.ctlPrintIssue.Checked;
				rpt.flgPrintParty = f.ctlPrintParty.Checked;
				rpt.flgPrintNote  = f.ctlPrintNote.Checked;
				rpt.flgPrintSupport = f.ctlPrintSupport.Checked;
				rpt.flgPrintVolunteer = f.ctlPrintVolunteer.Checked;


				rpt.ctlLogNote_Type = f.ctlLogNote_Type;
				rpt.flgLogNote_Private  = f.ctlLogNote_Private.Checked;

				rpt.sqlvoterhistory.Join(rpt.sqlvoterelection,rpt.sqlvoterhistory.VoterElectionId, rpt.sqlvoterelection.VoterElectionId);
				rpt.sqlvoterhistory.SelectColumn(rpt.sqlvoterhistory.sqlvoterelection.ElectionName); 

				// A true result from Run ends the whole loop, so the remaining voters get no card.
				if (rpt.Run())
					return;


				Console.WriteLine(ExtCore_Debug.GetSourceLoc());
				// Each voter gets its own preview dialog or print job.
				if (flgPreviewBeforePrinting) 
				{   
				   ExtDesk_Card_PrintPreview		frm2	= new ExtDesk_Card_PrintPreview(context,rpt.frmParent,"");
				   frm2.ctlPrintPreview.Document = rpt;
				   rpt.frmParent.CallDialogDepending(frm2);
				}
				else
				{
				 rpt.Print();
				}
				ii++;
			}
		   }
		   finally
		   {
			f.FreeResources();
		   }

		}
	  /// <summary>
	  /// Uses Arial 12pt regular, the same font the log and note wrapping uses.
	  /// </summary>
	  public int  MeasureString(String strText)
	  {
	    return (MeasureString(strText,ExtDesk_Font.Arial_12pt_Regular));
	  }
	  /// <summary>
	  /// Measures the text width on a graphics object from frmParent and rounds it with
	  /// Convert.ToInt32, which rounds halves to even: a width of 724.5 becomes 724.
	  /// </summary>
	  public int  MeasureString(String strText, Font TestFont)
	  {
			Graphics		 graphics    = frmParent.CreateGraphics();
		    SizeF			 sizefString = graphics.MeasureString(strText, TestFont);
		    int				iLen		= Convert.ToInt32 (sizefString.Width);
		  return(iLen);
	  }
	  /// <summary>
	  /// Adds the print objects for the card in the order they are created: a static header, then
	  /// the name, address, contact and profile blocks, then the optional sections chosen by the
	  /// flags.
	  /// </summary>
	  public bool Run()
	  {
  		int             i,rc;

  	    String         s;
  	    String         ss;

  	    TrlDesk_PrintObj_Voter       printobj;
		TrlCore_SqlTable_LogType	sqllogtype;
		String	strlogtqext;

		TrlCore_Cache_Voter_Card_Print VoterCache;

  		String      explaintext = ""; 
  		String      strtext = "";
  		int strlen   = 0;

		// A single cache is shared by every body object that has it set; label objects are created
		// without it.
		VoterCache = new TrlCore_Cache_Voter_Card_Print(context);
		VoterCache.sqlvoter = sqlvoterPrint;

		printobj = new TrlDesk_PrintObj_Voter(context);

		printobj.bodystyle = "staticheader";
		printobj.VoterCache = VoterCache;
		AddPrintObjects(printobj);


		printobj = new TrlDesk_PrintObj_Voter(context);

		printobj.VoterCache = VoterCache;
		printobj.bodystyle = "labelName";
		AddPrintObjects(printobj);

		printobj = new TrlDesk_PrintObj_Voter(context);

		printobj.VoterCache = VoterCache;
		printobj.bodystyle = "bodyAddress";
		AddPrintObjects(printobj);

		printobj = new TrlDesk_PrintObj_Voter(context);

		printobj.bodystyle = "labelContact";
		AddPrintObjects(printobj);

		printobj = new TrlDesk_PrintObj_Voter(context);

		printobj.VoterCache = VoterCache;
		printobj.bodystyle = "bodyContact";
		AddPrintObjects(printobj);

		printobj = new TrlDesk_PrintObj_Voter(context);

		printobj.bodystyle = "labelProfile";
		AddPrintObjects(printobj);

		printobj = new TrlDesk_PrintObj_Voter(context);

		printobj.VoterCache = VoterCache;
		printobj.bodystyle = "bodyProfile";
		AddPrintObjects(printobj);


		if (flgPrintElection)
			{
		      printobj = new TrlDesk_PrintObj_Voter(context);

		        printobj.bodystyle = "labelElection";
		        AddPrintObjects(printobj);

	          printobj = new TrlDesk_PrintObj_Voter(context);
		      printobj.bodystyle = "bodyElection";
		      printobj.VoterCache = VoterCache;

				// The table is cleared so that rows from an earlier load don't remain before this
				// voter's history is loaded.
				sqlvoterhistory.Clear();


				sqlvoterhistory.LoadRowsForVoter_JoinedToVoterElection(null, sqlvoterPrint.ContactId.Data);

				explaintext    = "Voted in: ";
				strtext        ="";

				for (i = 0; i <sqlvoterhistory.dtable.Rows.Count; i++)
				{
					sqlvoterhistory.GetData(i);  

					strtext = explaintext;

					explaintext = explaintext + sqlvoterelection.ElectionName.Text;
					if (i + 1 != sqlvoterhistory.dtable.Rows.Count)
						explaintext = explaintext + " || ";

					strlen = MeasureString(explaintext);

					if (strlen >= 725)
						{
		                 printobj.VoterCache.aryElections.Add(strtext);   

					     explaintext    = "Voted in: " + sqlvoterelection.ElectionName.Text;
					     if (i + 1 != sqlvoterhistory.dtable.Rows.Count)
						      explaintext = explaintext + " || ";
						  strtext = "";
						}

					// On the last row the line being built is stored, so the final partial line is
					// not lost.
					if (i + 1 == sqlvoterhistory.dtable.Rows.Count)
						{
						    printobj.VoterCache.aryElections.Add( explaintext);   
						    explaintext = "";
						 	strtext = "";
						}

			    }
		        AddPrintObjects(printobj);
			}

		// One label, then one bodyContribution2 line per contribution.
		if (flgPrintContribution)
			{
			  printobj = new TrlDesk_PrintObj_Voter(context);

		        printobj.bodystyle = "labelContribution";
		        AddPrintObjects(printobj);

				sqlcontribution.Clear();

				sqlcontribution.LoadRowsForVoter(sqlvoterPrint.ContactId.Data);  

				if (sqlcontribution.dtable.Rows.Count != 0)
				{
		
					for (i = 0; i <sqlcontribution.dtable.Rows.Count; i++)
					{
						printobj = new TrlDesk_PrintObj_Voter(context);
						printobj.bodystyle = "bodyContribution2";

						sqlcontribution.GetData(i); 

						// The line reads "[MM/dd/yyyy] " and the optional committee name, then the
						// amount in the current culture's currency format (50 becomes $50.00 under
						// en-US), then the trimmed non-monetary description.
						s = "[" + sqlcontribution.ContributionDate.Data.ToString("MM/dd/yyyy") + "] "; 
  	                    if (sqlcontribution.sqldatabase.MultipleNonAffiliatedCommittees)
  	                        s = s + sqlcontribution.sqlcommittee.CommitteeName.Text + " "; 
  	                    s = s + sqlcontribution.Amount.Data.ToString("C")+ " "; 
  	                    s = s + sqlcontribution.NonMonetaryDescription.Text.Trim(); 

						printobj.strLine = s;


			            AddPrintObjects(printobj);

					}
				}
			}

		// The bodyLawnSign object is added even when the voter has no lawn signs, in which case no
		// lines are added to its list.
		if (flgPrintLawnSign)
			{
			  printobj = new TrlDesk_PrintObj_Voter(context);

		        printobj.bodystyle = "labelLawnSign";
		        AddPrintObjects(printobj);




	              printobj = new TrlDesk_PrintObj_Voter(context);
		          printobj.bodystyle = "bodyLawnSign";
		          printobj.VoterCache = VoterCache;

				  sqlvoterlawnsign.Clear();

				  sqlvoterlawnsign.LoadRowsforVoter(null, sqlvoterPrint.ContactId.Data);

				  if (sqlvoterlawnsign.dtable.Rows.Count != 0)
				    {
		
					  for (i = 0; i < sqlvoterlawnsign.dtable.Rows.Count; i++)
					{

						sqlvoterlawnsign.GetData(i); 

						ss = sqlvoterPrint.GetLastFirstMiddle();

						// bool.ToString gives "True" or "False", so a line reads name,
						// "Installed:True", precinct code, precinct name and street.
						ss = ss + " Installed:" + sqlvoterlawnsign.InstalledFlag.Data.ToString();

 						ss = ss + " " + sqlvoterlawnsign.sqladdress.PrecinctCode.Text.Trim();
 						ss = ss + " " + sqlvoterlawnsign.sqladdress.PrecinctName.Text.Trim();
 						ss = ss + " " + sqlvoterlawnsign.sqladdress.Street.Text.Trim();

  					   printobj.VoterCache.aryLawnSign.Add(ss);   
						}
					}
		            AddPrintObjects(printobj);

			}

		// The log section is added when the note flag is set or any log type is checked; entries
		// of unchecked types are skipped below.
		if (flgLogNote_Note || ctlLogNote_Type.IfAnyChecked())
			{
			  printobj = new TrlDesk_PrintObj_Voter(context);
		        printobj.bodystyle = "labelLog";
		        AddPrintObjects(printobj);

				sqllog.Clear();
				// Entries come in creation order, so the card lists them oldest first.
				sqllog.SetOrder(sqllog.DateTimeCreated);
				sqllog.LoadRowsForVoter(null, sqlvoterPrint.ContactId.Data);  

				// Log type names and privacy come from the primary database.
				sqllogtype = new TrlCore_SqlTable_LogType(context,context.global.sqldatabasePrimary,true);
					sqllogtype.SqlLoad(null);

				rc = 0;
				if (sqllog.dtable.Rows.Count != 0)
				{
					for (i = 0; i <sqllog.dtable.Rows.Count; i++)
					{
						sqllog.GetData(i); 

						// Skipped entries never reach the rc increment, so rc counts only the
						// printed entries.
						if (!(ctlLogNote_Type.GetIDChecked(sqllog.LogTypeId.Data)))
				           	continue;

						strlogtqext = sqllogtype.FindbyTypeID(sqllog.LogTypeId.Data);
						// FindbyTypeID runs before this check, which reads LogTypeIsPrivate from
						// sqllogtype.
						if (flgLogNote_Private)
		                   if (sqllogtype.LogTypeIsPrivate.Data)
			         	      continue;

						// Each entry becomes "[MM/dd/yyyy], type name: content" and is wrapped at
						// 725, the same width the election lines use.
						s = "[" + sqllog.DateTimeCreated.Data.ToString("MM/dd/yyyy") + "], " + strlogtqext +": " + sqllog.Content.Text;
				        Font font   = ExtDesk_Font.Arial_12pt_Regular;
				        Graphics g = frmParent.CreateGraphics();

                        ArrayList	lines2 = ExtDesk_Graphics.GetWordWrappedLines(context,g,font,725,s);
						// A blank line goes before every printed entry after the first, so three
						// printed entries get two separators.
						if (rc > 0)
							{
						 	 printobj = new TrlDesk_PrintObj_Voter(context);
							 printobj.bodystyle = "bodyLogLine";
							 printobj.strLogLine = "";
			                AddPrintObjects(printobj);
							}
				
						foreach (String   stline in lines2)
							{
						 	 printobj = new TrlDesk_PrintObj_Voter(context);
							 printobj.bodystyle = "bodyLogLine";
							 printobj.strLogLine = stline;
							           
			                 		   AddPrintObjects(printobj);
							}
                        rc = rc + 1;
					}


				}
			}

		if ( flgPrintNote )
		    {
			  printobj = new TrlDesk_PrintObj_Voter(context);
		        printobj.bodystyle = "labelNote";
		        AddPrintObjects(printobj);

		        // Blank or whitespace-only notes print only the label; other notes are wrapped at
		        // 650, one bodyNote2 object per line.
		        if (sqlvoterPrint.Notes.Text.Trim() != "")
					{
						String aa = sqlvoterPrint.Notes.Text.Trim();

				        Font font   = ExtDesk_Font.Arial_12pt_Regular;
				        Graphics g = frmParent.CreateGraphics();

                        ArrayList	lines2 = ExtDesk_Graphics.GetWordWrappedLines(context,g,font,650,aa);
				
						foreach (String   stline in lines2)
							{
						 	 printobj = new TrlDesk_PrintObj_Voter(context);
							 printobj.bodystyle = "bodyNote2";
							 printobj.strLine = stline;
							 		           
			                 		   AddPrintObjects(printobj);
							}
					}

			}

		// Returning false lets Launch go on to preview or print.
		return false;
	  }

    }

}
