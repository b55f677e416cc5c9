/*
 * Event handlers for a voter contact card. They react to field edits, tab selections, resizing and
 * update notifications, and keep the bound voter record, display labels, log entries and dependent
 * combo boxes in step. Most handlers write shared card state that the rest of the partial class
 * reads: the remembered tab ids, the BoundControlsUpdated flag and the current log row. Some tab
 * pages are built lazily the first time they are needed and then marked PageBuilt, so the build
 * runs once. The dashboard loader installs a global deserialization callback only while one load
 * is in progress.
 */
using System;

using System.Windows.Forms;
using System.Drawing;



using ExtCore;

using ExtDeskNet;

using TrlCore;

namespace TrlDeskNet
{
    public partial class TrlDesk_Card_Voter:TrlDesk_Panel_Card
    {
    /// <summary>
    /// Loads the palette's selected dashboard. Id 0 shows the built-in system dashboard with saving
    /// disabled. Any other id deserializes the stored XML into the main panel, records the id and
    /// XML as the global contact dashboard, and then checks that the primary database's dashboard
    /// table has a row with that id, throwing if not. Because the method is async void, callers
    /// cannot await it, and the steps after the await run only once deserialization finishes.
    /// </summary>
    public async void OnDashboardSelected(ExtDesk_Panel_Pallette Panelpallette)
    {
        // Clearing first lets both branches start from an empty panel, so old controls are not
        // left beside the new ones.
        Panelpallette.PanelMain.Controls.Clear(); 

        if( Panelpallette.sqldashboard.DashboardId.Data == 0)
        {
            CreatePage_Dashboard_LoadSystemDashboard( Panelpallette );
            
            Panelpallette.DashBoardTitle = "<System Dashboard>";
            Panelpallette.toolStripMenuItemSave.Enabled = false;
            return;
        }
        
        ExtCore_XmlDocument xmldocument = Panelpallette.sqldashboard.XML.XmlDoc;

        // The callback is set only for the duration of this deserialization. The finally block
        // clears it even when Deserialize throws, so later deserializations elsewhere do not call
        // back into this card.
        context.global.Delegate_SetDeserializedData = SetDeserializedData;
        try
        {
            // The palette size is saved and restored around deserialization, which may otherwise
            // resize the palette.
            Size size = Panelpallette.Size;
            if( xmldocument != null ) await  Panelpallette.Deserialize( Panelpallette.PanelMain, (ExtCore_XmlElement)xmldocument.DocumentElement);
            Panelpallette.Size = size;
        }
        finally
        {
            context.global.Delegate_SetDeserializedData = null;
        }

        // The global dashboard id and XML are assigned only after a successful load. An exception
        // in Deserialize skips these lines and leaves the globals as they were.
        context.global.ContactDashboardId = Panelpallette.sqldashboard.DashboardId.Data;
        context.global.ContactDashboardXmlDoc = Panelpallette.sqldashboard.XML.XmlDoc;

        ExtCore_SqlTable_Dashboard sqldashboard = context.global.sqldatabasePrimary.sqldashboard;
        // FindRow leaves drow null when no row matches. The second check also rejects a row whose
        // id differs from the one requested.
        sqldashboard.FindRow( context.global.ContactDashboardId );
        if( sqldashboard.drow == null ) throw new ExtCore_Exception();
        if( sqldashboard.DashboardId.Data != context.global.ContactDashboardId ) throw new ExtCore_Exception();
    }


        /// <summary>
        /// Records a sent email as a log entry. The log tab page is built first if needed, chosen
        /// by internal marketing mode plus license; this is how ctlLog can come into existence. The
        /// header is built like this: one To address gives "To: a\n", and two give "To:\n   a\n
        /// b\n". No Cc line appears when the Cc list is empty. A blank line, the subject, another
        /// blank line and the body follow.
        /// </summary>
        public void OnEmailSent(ExtCore_ArrayList arraylistTo, ExtCore_ArrayList arraylistCC, string strSubject, string strBody)
        {
            string LogContent = "";
        
            if(  this.IsInternalMarketingMode && sqlvoter.sqldatabase.IsLicense)
            {
                if(this.TabPageVoterLogs != null )
                {
                    if( TabPageVoterLogs.PageBuilt == false ) 
                    { 
                        this.CreatePage_Log_Log_BuildPage(this.TabPageVoterLogs);
                        this.TabPageVoterLogs.PageBuilt = true;
                    }
                }
            
            }
            else
            {
                if( this.TabpageLog != null )
                {
                    if( this.TabpageLog.PageBuilt == false ) 
                    { 
                        this.CreatePage_Log_Log_BuildPage(this.TabpageLog);
                        this.TabpageLog.PageBuilt = true;
                    }
                }
            }


            // ctlLog can still be null when the matching tab page does not exist on this card; in
            // that case nothing is logged.
            if( ctlLog == null) return;

            if(arraylistTo.Count == 1 ) 
            {
                LogContent = LogContent + "To: " + (string)arraylistTo[0] + "\n";
            }
            else
            {
                LogContent = LogContent + "To:\n";
                for (int i = 0; i < arraylistTo.Count; i++) 
                { 
                    string strTo = (string)arraylistTo[i]; 
                    LogContent = LogContent + "   " + strTo + "\n"; 
                }
            }

            if(arraylistCC.Count == 0)
            {

            }
            else if(arraylistCC.Count == 1) 
            {	
                LogContent = LogContent + "Cc: " + (string)arraylistCC[0] + "\n";
            }
            else
            {
                LogContent = LogContent + "Cc:\n";
                for (int i = 0; i < arraylistCC.Count; i++) 
                { 
                    string strCc = (string)arraylistCC[ i ];
                    LogContent = LogContent + "   " + strCc + "\n"; 
                }
            }

            LogContent = LogContent + "\n";
            LogContent = LogContent + "Subject: " + strSubject + "\n\n";

            LogContent = LogContent + strBody;

            // The new entry is opened on ctlLog before any sqllog field is filled. The row is
            // saved with SetData and only then pushed to the panel with SetPanelData.
            ctlLog.ActionNew();
            sqllog.Content.Text = LogContent;
            sqllog.LogTypeId.Data = 44282;
            sqllog.SetData();
            
            ctlLog.SetPanelData();
        }

        public override void OnFormClosing_Cleanup( )
        {
            // The gallery browser is null unless it was created, so cleanup is skipped when there
            // is none.
            if( Compactgallerybrowser != null ) Compactgallerybrowser.OnParentFormClosing_Cleanup();
        }

		/// <summary>
		/// Applies only in one application mode. The warning fires when the length is exactly 39,
		/// typically once as typing reaches that length. Text pasted straight past 39 characters
		/// produces no warning.
		/// </summary>
		public void OnKeyUpEmployer( object sender, EventArgs evArgs )
		{
        	if( context.global.ApplMode == 43957)
        	{
                if( ctlEmployer.Text.Length == 39 ) MessageBox.Show( "Fec requires Employer names length to be less than 38 Chars in length.", "Warning");
			}
    	}
    	
		public void OnKeyUpOccupation( object sender, EventArgs evArgs )
		{
			if( context.global.ApplMode == 43957)
        	{

                if( ctlOccupation.Text.Length == 39 ) MessageBox.Show( "Fec requires Occupation names length to be less than 38 Chars in length.", "Warning");
			}
    	}
    	
    	/// <summary>
    	/// Runs when an email textbox loses focus. A sender of any other type throws. Empty text is
    	/// accepted without checks. EmailCompare runs before format validation. In developer mode
    	/// the format check is skipped and only a console note is written.
    	/// </summary>
    	public void OnLeave_ValidateEmail(object sender, EventArgs evArgs )
    	{
    	    ExtDesk_TextBox textbox = null;

    	    if( sender is ExtDesk_TextBox ) textbox = (ExtDesk_TextBox)sender;
    	    else throw new ExtCore_Exception();

    	    if( textbox.Text == "" ) return;

    	    EmailCompare();

    	    if( context.global.Developer )
    	    {
    	        ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc("OnLeave_ValidateEmail","C:\\Users\\builder\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Voter.CS",8733) + " - temporary bypass");
    	    }
    	    else if( TrlCore.TrlCore_Util.IsEmail( context, textbox.Text) == false )
            {
                MessageBox.Show( "The email address \"" + textbox.Text + "\" is invalid. Please correct before continuing.", "Invalid Email Address", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1 );
                // Focus is returned to the textbox so the user corrects the address before moving
                // on.
                textbox.Focus();
            }    	     	    
    	}
    	
        /// <summary>
        /// Infers sex from the first and middle names when either was edited and no sex code is
        /// already chosen. The non-short-circuit | evaluates both Modified flags. An empty
        /// inference leaves everything unchanged.
        /// </summary>
        public void OnLeaveMiddleName( object sender, EventArgs evArgs )
        {
            if( ctlSex == null ) return;

            if( ctlFirstName.Modified | ctlMiddleName.Modified )
            {
                string strSex;

                // A selected item whose code is empty counts as unset, so inference still
                // proceeds.
                if( ctlSex.SelectedIndex != -1 )
                {
                    string code = ctlSex.GetCode();
                    if (code != "") return;
                }

                strSex = TrlCore.TrlCore_SqlTable_Voter.InferSex(context, ctlFirstName.Text, ctlMiddleName.Text);
                if (strSex != "")
                {
                    ctlSex.SetIndex_Code(strSex, false);

                    // The title is filled only when empty, as "Mr." for M and "Ms." for F. Any
                    // other inferred code throws.
                    if (ctlTitle.Text == "")
                    {
                        switch (strSex)
                        {
                            case "M":
                                ctlTitle.Text = "Mr.";
                                break;

                            case "F":
                                ctlTitle.Text = "Ms.";
                                break;

                            default:
                                throw new ExtCore_Exception();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The reverse of OnLeaveMiddleName: it sets sex from the title, matching
        /// case-insensitively. "Mrs." and "Ms." both map to F, and unrecognised titles leave sex
        /// alone.
        /// </summary>
        public void OnLeaveTitle(object sender, EventArgs evArgs)
        {
            if (ctlSex == null) return;
            if (ctlTitle.Text == "") return;

            // A title that still equals the stored record value is treated as untouched, so it
            // does not overwrite a sex chosen by hand.
            if (ctlTitle.Text == sqlvoter.Title.Text) return;

            switch (ctlTitle.Text.ToLower())
            {
                case "mr.":
                    ctlSex.SetIndex_Code("M", false);
                    break;

                case "mrs.":
                case "ms.":
                    ctlSex.SetIndex_Code("F", false);
                    break;
            }
        }


		/// <summary>
		/// Fills empty business city, state and county fields from the zip code table. The outer
		/// check needs at least one of the three fields to be exactly empty; if they are
		/// whitespace-only, no lookup happens. The inner checks trim, so whitespace-only fields are
		/// overwritten once a lookup does run.
		/// </summary>
		public void OnLeaveWorkZipCode( object sender, EventArgs evArgs )
		{
			if(ctlBusZip.Text != "" )
			{
				if(ctlBusCity.Text == "" || ctlBusState.Text == "" || ctlBusCounty.Text == "" )
				{
					// Only the first five characters are used, so "12345-6789" is looked up as
					// "12345".
					string strZipCode5 = ExtCore.ExtCore_String.Truncate( context, ctlBusZip.Text, 5);
					
					// Conditional is switched on only around this read. The looked-up values are
					// applied only when Read returns 0.
					sqlzipcode.Conditional = true;
					int intRetVal = sqlzipcode.Read( strZipCode5);
					string city;
					// The city is cut to 18 characters and the county to 34 before they are copied
					// into the controls.
					if( sqlzipcode.City.Text.Length > 18) city = sqlzipcode.City.Text.Substring(0, 18);
					else city = sqlzipcode.City.Text;
					string county;
					if( sqlzipcode.County.Text.Length > 34) county = sqlzipcode.County.Text.Substring(0, 34);
					else county = sqlzipcode.County.Text;
					if(intRetVal == 0 )
					{
						if( ctlBusCity.Text.Trim() == "" )
						{
							ctlBusCity.Text = city;
						}
						if( ctlBusState.Text.Trim() == "" )
						{
							ctlBusState.Text = sqlzipcode.State.Text;
						}
						if( ctlBusCounty.Text.Trim() == "" )
						{
							ctlBusCounty.Text = county;
						}
					}
					sqlzipcode.Conditional = false;
				}
			}
		}
		
		
        
        
        

        public void OnRefreshContents_Dashboard( ExtDesk_TabPage tabpage )
        {
            Panelpallette.RefreshContents();
        }        
        
        
        /// <summary>
        /// Remembers which main tab page was selected. Null event args or a null page throw. A tab
        /// page that is not an ExtDesk_TabPage fails at the cast with InvalidCastException.
        /// </summary>
        public void OnSelected_TabPage( object sender, TabControlEventArgs tabcontroleventargs )
        {
            if( tabcontroleventargs == null) throw new ExtCore_Exception();
            
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            if( tabpage == null ) throw new ExtCore_Exception();
         

            InitialTabPageId = tabpage.TabPageId; 
              
        }
        
        /// <summary>
        /// This handler and the sibling sub-tab handlers below each store the selected page id of
        /// one tab control in its own field. They have no null checks, so a null TabPage throws
        /// NullReferenceException when its id is read.
        /// </summary>
        public void OnSelected_TabPage_Admin( object sender, TabControlEventArgs tabcontroleventargs )
        {
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            InitialTabPageId_Admin = tabpage.TabPageId; 
        }
        

        public void OnSelected_TabPage_Attachment( object sender, TabControlEventArgs tabcontroleventargs )
        {
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            InitialTabPageId_Attachment = tabpage.TabPageId; 
        }
        
        public void OnSelected_TabPage_Contribute( object sender, TabControlEventArgs tabcontroleventargs )
        {
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            InitialTabPageId_Contribute = tabpage.TabPageId; 
        }
        
        
        public void OnSelected_TabPage_Financial( object sender, TabControlEventArgs tabcontroleventargs )
        {
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            InitialTabPageId_Financial = tabpage.TabPageId; 
        }
        
        
        public void OnSelected_TabPage_General( object sender, TabControlEventArgs tabcontroleventargs )
        {
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            InitialTabPageId_General = tabpage.TabPageId; 
        }
        
        public void OnSelected_TabPage_Household( object sender, TabControlEventArgs tabcontroleventargs )
        {
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            InitialTabPageId_Household = tabpage.TabPageId; 
        }

        public void OnSelected_TabPage_License(object sender, TabControlEventArgs tabcontroleventargs)
        {
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            InitialTabPageId_License = tabpage.TabPageId;
        }

        public void OnSelected_TabPage_Logs( object sender, TabControlEventArgs tabcontroleventargs )
        {
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            InitialTabPageId_Logs = tabpage.TabPageId; 
        }
        
        /// <summary>
        /// Unlike its siblings, this handler writes InitialTabPageId, the same field that
        /// OnSelected_TabPage sets.
        /// </summary>
        public void OnSelected_TabPage_Pledges( object sender, TabControlEventArgs tabcontroleventargs )
        {
           ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
           InitialTabPageId = tabpage.TabPageId; 
        }

        public void OnSelected_TabPage_Sales(object sender, TabControlEventArgs tabcontroleventargs)
        {
            ExtDesk_TabPage tabpage = (ExtDesk_TabPage)tabcontroleventargs.TabPage;
            InitialTabPageId_Sales = tabpage.TabPageId;
        }
        



        

        /// <summary>
        /// Id -2 marks the "&lt;refresh&gt;" item. Selecting it rebuilds the list as a blank item
        /// with id 0, the refresh item, and then the saved favorite searches.
        /// </summary>
        public void OnSelectedIndexChanged_ContactFilter( object sender, EventArgs  evArgs)
        {
            
            int intId = ctlFilterFavorite.GetId();

            if (intId == -2)
            {
                ctlFilterFavorite.Items.Clear();
                ctlFilterFavorite.Add("", 0);
                ctlFilterFavorite.Add("<refresh>", -2);
                ctlFilterFavorite.LoadFavoriteSearches(5498);

                // The selection is cleared so the user has to pick a filter from the rebuilt list.
                ctlFilterFavorite.SelectedIndex = -1;
                ExtCore_Util.DisplayResult(context, "Filter list has been refreshed.  Please select the desired filter.");

            }
        }
        public void OnSelectedIndexChanged_ContributorType(object sender, EventArgs evArgs)
        {
            
            SetContactInfo();
        }            


		public void OnSelectedIndexChanged_FilerEntity( object sender, EventArgs  evArgs)
		{
			// Id -1 opens a modal candidate card for a new record, because RecordID 0 is set. The
			// card's resources are freed as soon as the dialog returns. The candidate list is then
			// reloaded and the combo is rebuilt, with index 1 selected.
			int intId = ctlCandidateX.GetId();
			
			if( intId  == -1)
			{
				ExtDesk_Panel_Card card = new TrlDesk_Card_Candidate(context, formContainer );
				card.RecordID = 0;
				card.Prepare();
				card.LaunchAsModalDialog();
				card.FreeResources();
				
				ctlCandidateX.Items.Clear();
				context.global.GetCandidates(true);
				PrepareControls_Candidates();
				ctlCandidateX.SelectedIndex = 1;
                MessageBox.Show( "The list has been refreshed.");					
			}
		
			return;
		}





		/// <summary>
		/// After the jurisdiction enable states are recomputed, every disabled jurisdiction field
		/// is cleared, so a value from the previous office type does not stay hidden in the record.
		/// Fields that are already empty are not reassigned.
		/// </summary>
		public void OnSelectedIndexChanged_OfficeType( object sender, EventArgs  evArgs)
		{
			SetEnableState_Jurisdiction();
			
			if( ! ctlOfficeState.Enabled )
			{if( ctlOfficeState.Text != "" ) ctlOfficeState.Text = "";}
			
			if( ! ctlOfficeCD.Enabled )
			{if( ctlOfficeCD.Text != "" ) ctlOfficeCD.Text = "";}
			
			if( ! ctlOfficeSD.Enabled )
			{if( ctlOfficeSD.Text != "" ) ctlOfficeSD.Text = "";}
			
			if( ! ctlOfficeLD.Enabled )
			{if( ctlOfficeLD.Text != "" ) ctlOfficeLD.Text = "";}
	}	
	



    public void OnSelectedIndexChanged_VoterCommittee(object sender, EventArgs eventargs)
     {
            
        // The list is rebuilt when the text is the "<refresh list>" entry or is not a string at
        // all; any other string returns at once.
        object reciText = ctlVoterCommittee.GetText();

        if( reciText is String  ) { if( (string)reciText != "<refresh list>" ) return;  }

        // Event processing is suppressed while the index is reset and the items are cleared, so
        // those changes do not re-enter this handler. The finally block turns processing back on
        // even if the rebuild throws.
        ctlVoterCommittee.Extension.SkipEventProcessing = true;
        if( context.global.Developer ) ExtCore_Console.WriteLine( context, ExtCore_Debug.GetSourceLoc("OnSelectedIndexChanged_VoterCommittee","C:\\Users\\builder\\source\\repos\\Ext.TrailBlazer\\TrailBlazer\\Source\\TrlDesk_Card\\TrlDesk_Card_Voter.CS",9069) + " - in select index changed" );
        try
        {
            ctlVoterCommittee.SelectedIndex = -1;
            ctlVoterCommittee.Items.Clear();

            PrepareControls_VoterCommittee(true);
        }
        finally
        {
            ctlVoterCommittee.Extension.SkipEventProcessing = false;
        }
     }


    /// <summary>
    /// Fits the groups tab control to its page, minus a 10-pixel margin, capped at 850. For
    /// example, a 900-wide page gives 890, which is capped to 850, while a 500-wide page gives 490.
    /// Width is set only when it changes.
    /// </summary>
    public void OnSizeChanged_Groups(object sender, EventArgs evArgs)
    {
        const int tabUiElementsWidthAmount = 10;
        int width = TabpageGroups.Width - tabUiElementsWidthAmount;
        if( width > 850 ) width = 850;

        if(width != TabControlGroups.Width ) TabControlGroups.Width = width;
    }


    /// <summary>
    /// Same sizing rule for the notes control, with a 20-pixel margin and a 420 cap.
    /// </summary>
    public void OnSizeChanged_Note(object sender, EventArgs evArgs)
    {
        const int tabUiElementsWidthAmount = 20;
            int width = TabpageNote.Width  - tabUiElementsWidthAmount;
            if( width > 420 ) width = 420;
            
        if(width != ctlNotes.Width ) ctlNotes.Width = width;
    }

        public void OnTextChanged_AltEmail(object sender, EventArgs evArgs)
        {
            // Emptiness is read from the bound data object rather than from the control. Clearing
            // the address re-checks both flags, so a later address starts out enabled and listed.
            ExtCore_DescString dstr = (ExtCore_DescString)ctlAltEMail.dobj;
            if (dstr.Text == "")
            {
                this.ctlAltEmailEnabled.Checked = true;
                this.ctlAltEmailListFlag.Checked = true;
            }

            this.SetEnableState_SwapEmailAddresses();
        }


        public void OnTextChanged_Birthday(object sender, EventArgs evArgs)
        {
            CalculateAge();
        }

        
        public void OnTextChanged_Email( object sender, EventArgs evArgs)
        {
            // Same reset as the alternate email. The static bound controls in the email group and
            // the email label are then refreshed before the swap button state is recomputed.
            ExtCore_DescString dstr = (ExtCore_DescString)ctlEMail.dobj;
            if( dstr.Text == "" )
            {
                this.ctlEMailEnabled.Checked = true;
                this.ctlEMailListFlag.Checked = true;	
            }	

            ExtDesk_Layout.BindUpdateStatic( context, this.GroupboxEmail.Controls );
            this.SetEmailAddressLabel();
            
            this.SetEnableState_SwapEmailAddresses();
        }
        
        public void OnTextChanged_Name(object sender, EventArgs evArgs)
        {
             this.SetNameLabelFromControls();
        }       

        /// <summary>
        /// Reloads the congressional, state senate and state house district lists for the new
        /// state. Each current district text is kept only if it exists in the reloaded list and is
        /// cleared otherwise, so a district left over from the previous state does not survive.
        /// </summary>
        public void OnTextChanged_OfficeState(object sender, EventArgs evArgs)
        {
            this.ctlOfficeCD.Items.Clear();
            context.GlobalDesk().sqlcongressionaldistrict.LoadComboBox( this.ctlOfficeCD, this.ctlOfficeState.Text);
            if( this.ctlOfficeCD.Text != "" ) if( this.ctlOfficeCD.FindIndex_Text( this.ctlOfficeCD.Text ) == -1 ) this.ctlOfficeCD.Text = "";

            this.ctlOfficeSD.Items.Clear();
            context.GlobalDesk().sqlstatesenatedistrict.LoadCombobox( this.ctlOfficeSD, this.ctlOfficeState.Text);
            if( this.ctlOfficeSD.Text != "" ) if( this.ctlOfficeSD.FindIndex_Text( this.ctlOfficeSD.Text ) == -1 ) this.ctlOfficeSD.Text = "";

            this.ctlOfficeLD.Items.Clear();
            context.GlobalDesk().sqlstatehousedistrict.LoadComboBox( this.ctlOfficeLD, this.ctlOfficeState.Text);
            if( this.ctlOfficeLD.Text != "" ) if( this.ctlOfficeLD.FindIndex_Text( this.ctlOfficeLD.Text ) == -1 ) this.ctlOfficeLD.Text = "";

        }        
        
        public void OnTextChanged_Phone(object sender, EventArgs evArgs)
        {
            ExtDesk_Layout.BindUpdateStatic( context, this.GroupboxPhone.Controls);
            this.SetPhoneLabel();
        }
        
        #region forUpdate
        /// <summary>
        /// Marks the card as having unsaved changes, refreshes the button states and notifies
        /// listeners.
        /// </summary>
        public void OnUpdate()
        {
            if (ctlLog != null)
            {
                // With SpecialLogicForRenriZo set, the update is recorded even when
                // AllowUpdate_Voter is false.
                if (ctlLog.SpecialLogicForRenriZo)
                {
                    this.BoundControlsUpdated = true;
                    this.SetControlButtonsEnableState();
                    this.NotifyUpdateOccurred();
                    return;
                }
            }

            // Outside the special log case, updates are ignored entirely when voter updates are
            // not allowed.
            if (!context.global.AllowUpdate_Voter) return;

            this.BoundControlsUpdated = true;
            this.SetControlButtonsEnableState();
            this.NotifyUpdateOccurred();
        }

        /// <summary>
        /// Each of the wrappers below redraws its tab header before running OnUpdate, so the header
        /// reflects the change when the card is marked updated.
        /// </summary>
        public void OnUpdate_Attribute()
        {
            this.TabpageAttribute.DrawTabItemIfNeeded();
            this.OnUpdate();
        }        

        public void OnUpdate_Gallery()
        {
            // This wrapper only redraws the gallery tab; it does not mark the card updated.
            this.TabpageGallery.DrawTabItemIfNeeded();
        }               

        public void OnUpdate_LawnSign()
        {
            this.TabpageLawnSign.DrawTabItemIfNeeded();
            this.OnUpdate();
        }               

        public void OnUpdate_Notion()
        {
            this.TabpageNotion.DrawTabItemIfNeeded();
            this.OnUpdate();
        }
        public void OnUpdate_Pledge()
        {
            this.TabpagePledge.DrawTabItemIfNeeded();
            this.OnUpdate();
            // The dashboard tab is redrawn as well, but only when the card has one.
            if(this.TabpageDashboard != null ) this.TabpageDashboard.DrawTabItemIfNeeded();
        }       

        public void OnUpdate_UserAttribute()
        {
            this.TabpageUserAttribute.DrawTabItemIfNeeded();
            this.OnUpdate();
        }

        public void OnUpdate_VoterLog()
        {
            this.TabPageVoterLogs.DrawTabItemIfNeeded();
            this.OnUpdate();
        }               
        #endregion

        /// <summary>
        /// Rejects a logon user id that already belongs to another voter. The check is skipped when
        /// the field is unmodified or blank after trimming trailing spaces.
        /// </summary>
        public void OnValidatingLogonUserId(object sender, System.ComponentModel.CancelEventArgs canceleventargs)
        {
            if( ctlUser.Modified != true ) return;

            string strLogonUserId = ctlUser.Text.TrimEnd();
            if( strLogonUserId == "" ) return;

            TrlCore_SqlTable_User sqluser = new TrlCore_SqlTable_User( context );
            sqluser.Join_Voter();
            sqluser.SelectColumn( sqluser.VoterId );
            sqluser.SelectColumn( sqluser.sqlvoter.FirstName );
            sqluser.SelectColumn( sqluser.sqlvoter.MiddleName );
            sqluser.SelectColumn( sqluser.sqlvoter.LastName );

            sqluser.Conditional = true;
            // With Conditional set, a nonzero result means no user has this id, so the entry is
            // accepted.
            int retval = sqluser.Read_ByLogonUserId( null, strLogonUserId );
            if( retval != 0 ) return;

            // An id already assigned to this same voter is also accepted.
            if( sqluser.VoterId.Data == this.sqlvoter.ContactId.Data ) return;

            MessageBox.Show( "Logon user id \"" + strLogonUserId + "\" has already been assigned to " + context.global.VoterTitle + " \"" + sqluser.sqlvoter.GetFullName() + "\"." );
            // Cancelling the validation keeps focus on the field until the id is changed.
            canceleventargs.Cancel = true;

        }

        public void OnValueChanged_DateNextOperation( object sender, EventArgs evArgs )
        {
            // Unchecking the date clears the scheduled operation, the contact frequency and the
            // note. Both combos are set to id 0 and the note to empty text.
            if( ctlNextOperationDate.Checked == false )
            {
                ctlNextOperation.SetIndex_Id(0);
                ctlContactFrequency.SetIndex_Id(0);
                ctlNextOperationNote.Assign("");
            }
        }


        /// <summary>
        /// Shows the relation tab and places its grid on the primary contact's relation row.
        /// </summary>
        public void PositionVoterRelation()
        {
            if( this.TabpageRelation.PageBuilt == false ) 
            { 
			    this.CreatePage_Relation_BuildPage(this.TabpageRelation)      ;
                this.TabpageRelation.PageBuilt = true;
                // The build handler is removed after the first build, so selecting the tab later
                // does not rebuild the page.
                this.TabpageRelation.EventHandler_BuildPage = null;
			}

            this.TabControl.SelectedTab = this.TabpageRelation;

            // A relation key of 0 means there is no primary contact relation, so the grid is left
            // where it is. The grid is moved only when FindRow actually finds the row.
            if( this.sqlvoterrelationPrimaryContact.VoterRelationKey.Data != 0 )
            {
                this.sqlvoterrelation.FindRow( this.sqlvoterrelationPrimaryContact.VoterRelationKey.Data );
                if( this.sqlvoterrelation.drow != null ) this.Datagridunitvoterrelation.PositionRowByCurrentSqlTableRow();
            }
        }
    }        
}
